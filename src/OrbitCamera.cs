using UnityEngine;

/// <summary>
/// The orbit view a level starts in: the car stays in the middle at the distance the camera had
/// at Start, and dragging across the screen with the left button turns the camera around it.
/// </summary>
public class OrbitCamera : MonoBehaviour {

	private Transform target;
	private Vector3 offset;
	private Vector3 lastMouse;
	private float turnSpeed = 180f;		// degrees per screen width dragged

	void Start () {
		target = GameObject.Find("Player").transform;
		offset = transform.position - target.position;
	}

	void LateUpdate () {
		if(Input.GetMouseButton(0)){
			if(!Input.GetMouseButtonDown(0)){
				// The drag since the last frame, in viewport units as MoveCamera reads it.
				Vector3 drag = Camera.main.ScreenToViewportPoint(Input.mousePosition - lastMouse);
				offset = Quaternion.AngleAxis(drag.x * turnSpeed, Vector3.up) * offset;
			}
			lastMouse = Input.mousePosition;
		}
		transform.position = target.position + offset;
		transform.LookAt(target.position);
	}
}
