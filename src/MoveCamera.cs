using UnityEngine;

public class MoveCamera : MonoBehaviour {
	private Vector3 mouseOrigin;	// Position of cursor when mouse dragging starts
	private bool isPanning;		// Is the camera being panned?
	private bool isRotating;	// Is the camera being rotated?
	private bool isZooming;		// Is the camera zooming?

	public float turnSpeed = 35f;		// Speed of camera turning when mouse moves in along an axis
	public float panSpeed = 360f;		// Speed of the camera when being panned
	public float zoomSpeed = 500f;		// Speed of the camera going back and forth
	public float turnDrag = 5f;
	public float panDrag = 3.5f;
	public float zoomDrag = 3.3f;
	

	void Awake () 
	{
		// Motion comes only from forces and torques, so a Rigidbody without gravity must exist
		// before FixedUpdate runs.
		gameObject.AddComponent<Rigidbody>();
		rigidbody.useGravity = false;
	}
	
	void Update () 
	{
		// Get the left mouse button
		if(Input.GetMouseButtonDown(0)) {
			mouseOrigin = Input.mousePosition;
			isRotating = true;
			
		}
		
		// Get the right mouse button
		if(Input.GetMouseButtonDown(1)) 
		{
			mouseOrigin = Input.mousePosition;
			isPanning = true;
            
		}
		
		if(Input.GetMouseButtonDown(2)) {
			mouseOrigin = Input.mousePosition;
			isZooming = true;
            
		}
		
		// Disable movements on button release
		if (!Input.GetMouseButton(0)) isRotating=false;
		if (!Input.GetMouseButton(1)) isPanning=false;
		if (!Input.GetMouseButton(2)) isZooming=false;
		
	}
	
	void FixedUpdate () 
	{
		// Rotate camera along X and Y axis
		if (isRotating)
		{
			// Drag offset in viewport units for a full-screen camera, so speed does not depend on
			// resolution. Dragging half the screen right gives pos.x 0.5, an acceleration of 0.5 *
			// 35 = 17.5 about the up axis.
			Vector3 pos = (Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin));
			
			rigidbody.angularDrag= turnDrag;
			rigidbody.AddTorque(-pos.y*turnSpeed*transform.right , ForceMode.Acceleration);
			rigidbody.AddTorque(pos.x*turnSpeed*transform.up , ForceMode.Acceleration);
		}
		
		// Move the camera on it's XY plane
		if (isPanning)
		{
			Vector3 pos = (Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin));
			

			
			Vector3 move =new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);
			// Equals the camera's own rotation, so the move stays in its local XY plane.
			Quaternion _rot = Quaternion.LookRotation(transform.forward, transform.up);
			move= _rot * move;
			
			rigidbody.drag= panDrag;
			rigidbody.AddForce (move, ForceMode.Acceleration);
			
		}
		
		// Move the camera linearly along Z axis
		if (isZooming)
		{
			Vector3 pos = (Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin));

			
			// Only the vertical offset counts: dragging up moves forward.
			Vector3 move =pos.y * zoomSpeed *transform.forward; 
			
			// Pan and zoom share the one linear drag; if both run in a step, zoomDrag applies.
			rigidbody.drag= zoomDrag;
			rigidbody.AddForce (move, ForceMode.Acceleration);
			
		}
	
	
	}

}
