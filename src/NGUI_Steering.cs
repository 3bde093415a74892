/*
 * Turns an NGUI widget into an on-screen steering wheel. While it is pressed, each drag turns the
 * widget by how far the pointer position Tend swings around the widget's screen centre, and the
 * turn is clamped to plus or minus wheelAngleMax. The result is exposed as wheelAngleScaledToOne,
 * from -1 to 1. Once the widget is released, Update springs the wheel back to zero at
 * speedRotateBack degrees per second.
 */
using UnityEngine;

public class NGUI_Steering : MonoBehaviour {



	public Camera camera;
	private UIWidget uiWidget;

	private Vector3 wheelCenter;
	private float wheelAngle;
	public float wheelAngleMax                 = 500f;
	public float wheelAngleScaledToOne;
	private float wheelOldAngle;
	public float speedRotateBack               = 1000f;
	private bool isReset;
    private Vector3 Tend;
    private GameObject HUD;
    private bool isPressed = false;

    public bool Pressing = false;

	//-------------------------- Unity functions ---------------------------
	// Use this for initialization
	void Start () {
        HUD = GameObject.Find("UI Root");
        uiWidget = this.GetComponent<UIWidget>();
		wheelCenter = this.camera.WorldToScreenPoint(uiWidget.worldCenter);
		log ("Widget Center: " + wheelCenter.ToString ());
	}
	
	// Update is called once per frame
	void Update () {
        // Tend is re-read every frame from HUD_CameraScript on UI Root, so the drag calculations
        // always use the latest pointer position.
        Tend = HUD.GetComponent<HUD_CameraScript>().Tend;
        
        if (!isPressed && !isReset) {
			resetWheel();
		}
	}
	//----------------------------------------------------------------------
	//----------------------------- NGUI functions -------------------------
	void OnPress (bool isPressed) {
		this.isPressed = isPressed;		
		// Vector2.Angle is unsigned, 0 to 180 degrees from straight up, so doSteeringCalculations
		// uses the pointer's side of the centre to choose the sign.
		wheelOldAngle = Vector2.Angle(Vector2.up, new Vector2(Tend.x - wheelCenter.x, Tend.y - wheelCenter.y));
		isReset = false;
	}
	
	void OnDrag (Vector2 delta) {
		if (isPressed) {
			doSteeringCalculations();
			doSteeringWidgetRotation();
		}
	}
	//----------------------------------------------------------------------

	//---------------------------- Angle calculation, scale and rotate
	private void doSteeringCalculations() {
		float wheelNewAngle = Vector2.Angle (Vector2.up, new Vector2(Tend.x - wheelCenter.x, Tend.y - wheelCenter.y));
		// Within 10 screen units of the centre no turn is added, but wheelOldAngle is still
		// updated below.
		if (Vector2.Distance(new Vector2(Tend.x, Tend.y), new Vector2(wheelCenter.x, wheelCenter.y)) > 10) {
			// Example: a pointer right of centre moving from 30 to 50 degrees off up subtracts 20,
			// turning the widget clockwise, while the same change on the left side adds 20.
			if (Tend.x > wheelCenter.x) {
				wheelAngle -= (wheelNewAngle - wheelOldAngle);
			} else {
				wheelAngle += (wheelNewAngle - wheelOldAngle);
			}
		}
		
		if (wheelAngle > wheelAngleMax) {
			wheelAngle = wheelAngleMax;
		} else if (wheelAngle < -wheelAngleMax) {
			wheelAngle = -wheelAngleMax;
		}
		wheelOldAngle = wheelNewAngle;
		log ("Wheel Angle: " + wheelAngle);
	}
	
	private void doSteeringWidgetRotation() {
		transform.rotation = Quaternion.Euler (0, 0, wheelAngle);
		if (wheelAngle != 0) {
			// The sign is flipped so that a clockwise turn gives a positive value, and with a max
			// of 500 an angle of -250 yields 0.5.
			wheelAngleScaledToOne = -1 * (wheelAngle / wheelAngleMax);
		} else {
			wheelAngleScaledToOne = 0;
		}
		log ("Wheel Angle Scale To One: " + wheelAngleScaledToOne);
	}

	private void resetWheel() {		
		if (!Mathf.Approximately(0f, wheelAngle)) {
			log ("Resetting wheel angle: " + wheelAngle);
			doSteeringWidgetRotation();
			// Example: 1000 degrees per second at 0.02 s per frame gives a 20 degree step, and any
			// remaining angle smaller than that snaps to zero. The rotation is applied before the
			// step, so the widget shows the previous frame's angle.
			float frameSpeedBack = speedRotateBack * Time.deltaTime;
			if (Mathf.Abs(frameSpeedBack) > Mathf.Abs(wheelAngle)) {
				wheelAngle = 0;
				return;
			}

			if (wheelAngle > 0) {
				wheelAngle -= frameSpeedBack;
			} else {
				wheelAngle += frameSpeedBack;
			}
		} else {
			wheelAngle = 0;	
			wheelAngleScaledToOne = 0;
			doSteeringWidgetRotation();
			isReset = true;
		}
	}

	public void reset() {
		wheelAngleScaledToOne = 0;
		wheelAngle = 0;
		wheelOldAngle = 0;
		// Leaving isReset false lets the next unpressed Update run resetWheel, which reapplies the
		// zero rotation to the widget.
		isReset = false;
		isPressed = false;
	}

	//----------------------------------------------------------
	private void log(string info) {
	}
}
