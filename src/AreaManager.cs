/*
 * Holds the car's building list, which LoadScene fills with empty objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaManager : MonoBehaviour {

    public List<GameObject> Family_1_Buildings = new List<GameObject>();
}
