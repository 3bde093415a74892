/*
 * Copies the mouse position into Tend on each Update.
 */
using UnityEngine;

public class HUD_CameraScript : MonoBehaviour {

    public Vector3 Tend;

	void Update () {
        Tend = Input.mousePosition;
	}
}
