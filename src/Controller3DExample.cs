/*
 * Turns this object and its second child from joystick input each frame: vertical input pitches
 * child 1 about its x axis, and horizontal input yaws this transform. Sensitivity is reset every
 * frame from the stored "isZoom" preference, and Awake picks clamped yaw from the level name.
 */
using UnityEngine;

public class Controller3DExample : MonoBehaviour
{
    public CNAbstractController MovementJoystick;

	public bool _isZoom; // Camera mode
	public bool isMove;  // Movement mode


	private bool heliChart;

    // Look sensitivity.
    public float sensivity = 2.1f;

	void Awake()
	{
		string[] split = Application.loadedLevelName.Split ('_');
		// The level name needs an integer after its first underscore, as in "X_1", or the index or
		// the parse throws.
		int levelTur = int.Parse (split [1]);

		if (levelTur == 1) {
			heliChart = true;
		}


	}
	
	// Update is called once per frame
	void Update () 
	{


		_isZoom = PlayerPrefsX.GetBool ("isZoom", false);
		if (!_isZoom) {
			sensivity = 1.5f;
		} else {
			sensivity = 0.5f;
		}

		// Rotation
		// For the purposes of keeping the third-person camera oriented behind the player.
		// This allows the player to easily choose the direction the camera is pointing.

		if (MovementJoystick.GetAxis ("Vertical") >= 0f) {
			// Upward input pitches only while x is between 0 and 180 or above 300, so angles from
			// 180 to 300 stay unreached.
			if (transform.GetChild (1).eulerAngles.x >= 0 && transform.GetChild (1).eulerAngles.x <= 180) {
				transform.GetChild (1).Rotate (new Vector3 (
				-1f * (MovementJoystick.GetAxis ("Vertical")) * (sensivity),
					0,
					0));
			} else if (transform.GetChild (1).eulerAngles.x > 300) {
				transform.GetChild (1).Rotate (new Vector3 (
				-1f * (MovementJoystick.GetAxis ("Vertical")) * (sensivity),
					0,
					0));
			}
		} else {
			if (transform.GetChild (1).eulerAngles.x >= 0 && transform.GetChild (1).eulerAngles.x <= 180) {
				// Downward input stops once x reaches 60.
				if (transform.GetChild (1).eulerAngles.x < 60) {
					transform.GetChild (1).Rotate (new Vector3 (
					-1f * (MovementJoystick.GetAxis ("Vertical")) * (sensivity),
						0,
						0));
				}
			} else {
				transform.GetChild (1).Rotate (new Vector3 (
				-1f * (MovementJoystick.GetAxis ("Vertical")) * (sensivity),
					0,
					0));
			}
		}


	
		if (!heliChart) {
			transform.Rotate (
				new Vector3 (
					0,
					(MovementJoystick.GetAxis ("Horizontal")) * (sensivity),
					0));
		} else {
			if (MovementJoystick.GetAxis ("Horizontal") >= 0f) {
				// In this mode yaw stays near 220 to 330 local degrees, though one frame's step
				// can pass a bound.
				if(transform.localEulerAngles.y <= 330)
					transform.Rotate (
					new Vector3 (
						0,
						(MovementJoystick.GetAxis ("Horizontal")) * (sensivity),
						0));
			} else {
				if(transform.localEulerAngles.y >= 220)
					transform.Rotate (
					new Vector3 (
						0,
						(MovementJoystick.GetAxis ("Horizontal")) * (sensivity),
						0));
			}
		}


	}
}
