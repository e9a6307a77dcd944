using UnityEngine;

/// <summary>
/// The on-screen steering wheel. CarControlScript copies angle to the front wheels.
/// </summary>
public class Steering : MonoBehaviour {

	public static float angle;

	// NGUI sends the drag: the wheel turns by delta.x, clamped to 35 degrees either way as tilt is.
	void OnDrag (Vector2 delta) {
		angle = Mathf.Clamp(angle + delta.x, -35f, 35f);
		transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
	}

	// Letting go centres the wheel.
	void OnPress (bool isPressed) {
		if(!isPressed){
			angle = 0;
			transform.localRotation = Quaternion.identity;
		}
	}
}
