/*
 * Handles the pause panel. Each button handler sets Time.timeScale back to 1 and hides this panel,
 * then either resumes by re-enabling InGame.Controls, reloads the current scene or loads scene 1.
 * On Start it shows an ad once one is ready, unless RemoveAds is 1 or the network is unreachable.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class PauseManager : MonoBehaviour
{
	void Resume(){
		Time.timeScale=1;
		this.gameObject.SetActive(false);
		InGame.Controls.SetActive(true);

	}
	//==================================================================================
	void Restart(){
		Time.timeScale = 1;
		this.gameObject.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
		
	}
	//==================================================================================
	void MainMenu(){
		Time.timeScale=1;
		this.gameObject.SetActive(false);
		Application.LoadLevel(1);
	}
	//==================================================================================
	void Start(){
		if(PlayerPrefs.GetInt("RemoveAds") != 1 && Application.internetReachability != NetworkReachability.NotReachable){
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			StartCoroutine(ShowAdWhenReady());
		}


	}
	
	IEnumerator ShowAdWhenReady()
	{
		// Polls once per frame until the ad service reports ready.
		while (!Advertisement.isReady())
			yield return null;
		
		Advertisement.Show();
	}

	void OnEnable()
	{
	}
	//==================================================================================
}
