/*
 * Orbits this object around the target's starting position and plays or stops its AudioSource to
 * match the stored SOUND setting.
 */
using UnityEngine;

public class CameraClass : MonoBehaviour {

	public GameObject target;				//set this in the inspector
	private Vector3 point;
	private float speedMod = 10.0f;			//speed Modifier (best results are 1-10)
	
	void Start()
	{
		point = target.transform.position;		
		transform.LookAt(point);
	}
	
	void Update()
	{	
		// The angle is negative and scaled by deltaTime, so with speedMod 10 the orbit turns 10
		// degrees per second whatever the frame rate.
		transform.RotateAround(point,new Vector3(0.0f,0.01f,0.0f),-Time.deltaTime * speedMod);
		
		if (PlayerPrefs.GetInt ("SOUND") == 1) {
			
			if (!GetComponent<AudioSource>().isPlaying) {

				GetComponent<AudioSource>().Play ();
			}
		}
		
		else if (PlayerPrefs.GetInt ("SOUND") == 0)
		{
			
			GetComponent<AudioSource>().Stop();
		}
	}
}
