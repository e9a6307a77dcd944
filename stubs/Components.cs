// Stand-in for the engine's built-in components (UnityEngine): plain data, with no physics,
// rendering or sound. The host sets what physics would (wheel rpm, collisions, triggers).
namespace UnityEngine
{
	public enum ForceMode { Acceleration }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity, angularVelocity;
		public float drag, angularDrag;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		// In Acceleration mode the change is the acceleration times the frame's time.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force * Time.deltaTime; }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += torque * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float pixelWidth = 800, pixelHeight = 480;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject found = GameObject.scene.Find(go => go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
		}
	}
}
