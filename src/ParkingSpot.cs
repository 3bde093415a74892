/*
 * Holds the parked flag that Main prints and the tests assert on.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {

    public bool ObjectParked;
}
