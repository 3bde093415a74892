/*
 * Holds the TempCar object, whose ParkingSpot the host and tests read.
 */
using UnityEngine;

public class MainCarScript : MonoBehaviour {

    public GameObject TempCar;
}
