using UnityEngine;
using System.Collections;

public class HealthScript : MonoBehaviour {

	/// <summary>
	/// Start overwrites this with the stored Player_hearts value.
	/// </summary>
	public static int Lifes = 20;
	private  bool NextCollision;

	public static bool QuickRepairCar;

	void Awake(){
	}

	void Start () {
		NextCollision =false;

		// A player who bought no extra hearts starts with 3, as QuickRepair refills to.
		Lifes = PlayerPrefs.GetInt("Player_hearts", 3);
	
	}

	void OnCollisionEnter(Collision collision){
		// Only objects tagged Damage cost a life, and the contacts of one crash within half a
		// second cost only the first.
		if(collision.gameObject.tag== "Damage" && !NextCollision){
			NextCollision = true;
			Lifes --;
			InGame.RunOnce =true;

			if(PlayerPrefs.GetInt("SOUND") == 1){
				audio.Play();
			}
			// Uses an equality test, so the reload triggers only on the hit that lands exactly on
			// zero.
			if(Lifes ==0){
			
				StartCoroutine(ReloadLevel());
				ScoreCounter.minutes = 0;
				ScoreCounter.seconds = 0;
	
					
			}

		
			// This runs on every hit that costs a life, including the one that started a reload.
			StartCoroutine(DelayNextCollision());

		}

	}

	IEnumerator DelayNextCollision (){
		yield return new WaitForSeconds(.5f);
		NextCollision = false;
		StopCoroutine("DelayNextCollision");
		
	}

	IEnumerator ReloadLevel(){
		yield return new WaitForSeconds(.4f);
		Application.LoadLevel(Application.loadedLevel);
		StopCoroutine("ReloadLevel");
		// This runs after the LoadLevel call. Because the field is static, the value of 3 survives
		// the reload.
		Lifes=3;
	}

	void Update () {

	
		// The flag is cleared first, so one request repositions the car only once.
		if(QuickRepairCar ){
			QuickRepairCar = false;


			this.transform.rigidbody.constraints=RigidbodyConstraints.None;
			// Only levels 25 to 29 (index minus one equals 24 to 28) have reset spots. Other
			// levels only get their constraints cleared.
			if((Application.loadedLevel-1) == 24){
				transform.localRotation = Quaternion.identity;
				transform.localPosition =  new Vector3(-50.97683f,3.926512f,-4.122455f);
			}else if((Application.loadedLevel-1) == 25){
				transform.localRotation = Quaternion.Euler(1f, 129f,353f);
				transform.localPosition =  new Vector3(40.76151f,0.0474968f,-19.63078f);				
			}else if((Application.loadedLevel-1) == 26){
				transform.localRotation = Quaternion.Euler(359.963f, 231.9119f,4.423111f);
				transform.localPosition =  new Vector3(-50.82776f,12.09992f,25.02808f);
			}else if((Application.loadedLevel-1 )== 27){
				transform.localRotation = Quaternion.Euler(0.01309411f,265.3133f,0.1939725f);
				transform.localPosition =  new Vector3(-52.05262f,1.182007f,-51.43929f);
			}else if((Application.loadedLevel-1) == 28){
				transform.localRotation = Quaternion.Euler(351.4246f,111.6f,352.9264f);
				transform.localPosition =  new Vector3(-21.92185f,8.264966f,-58.91868f);
			}

		}
	}
}
