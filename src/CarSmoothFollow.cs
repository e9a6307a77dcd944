using UnityEngine;

/// <summary>
/// Chase and overhead views: InGame sets distance and height per level and enables this.
/// </summary>
public class CarSmoothFollow : MonoBehaviour {

	public float distance = 10f;
	public float height = 4f;
	private Transform target;

	void Start () {
		target = GameObject.Find("Player").transform;
	}

	// Keeps the camera distance behind and height above the car, looking at it.
	void LateUpdate () {
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target.position);
	}
}
