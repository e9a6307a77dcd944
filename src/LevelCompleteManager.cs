/*
 * Runs the level-complete screen. On Start it hides the next button and shows an ad once one is
 * ready. CompletionTime copies the shared finishing time into the timer label and calls GetStar,
 * which turns that time into 0 to 3 stars using per-level limits, shows the matching star panel,
 * keeps the best count in PlayerPrefs and unlocks the following level. NextLevel advances only
 * when the current level has a saved star; otherwise it reveals NextButton. Level numbers are the
 * loaded scene index minus one, matching the StarLevel and Level keys that LevelSelection reads.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using System.Globalization;

public class LevelCompleteManager : MonoBehaviour
{
	//=================================================================
	public UILabel      Timer;
	/// <summary>
	/// Indexed by star count: entries 1 to 3 are shown for one to three stars and GetStar never
	/// enables entry 0, so the array needs at least four panels.
	/// </summary>
	public UIPanel[]    StarSprite;
	/// <summary>
	/// Hidden on Start and by Dismiss; NextLevel shows it when the player tries to advance from a
	/// level with no saved star.
	/// </summary>
	public GameObject   NextButton;
	static int          Count = 0;

	//================================================================
	void ShareOnFacebook(){
		// Runs as a coroutine because the screenshot file is only written at the end of the frame;
		// the Sharing helper does nothing except on the iPhone player.
		StartCoroutine(Sharing.ShareScreenshotOnFacebook("I parked it in " + Timer.text + "!"));
	}

	//================================================================
	#region MonoBehaviour Functions
	void Start()
	{ 		
		// The button starts hidden and appears only through NextLevel.
		NextButton.SetActive (false);
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		// The ad is requested with no RemoveAds or network check, unlike the pause screen.
		StartCoroutine(ShowAdWhenReady());
	}
	IEnumerator ShowAdWhenReady()
	{
		// Polls once per frame; if the service never reports ready, the coroutine keeps waiting
		// for as long as this object runs it.
		while (!Advertisement.isReady())
			yield return null;
		
		Advertisement.Show();
	}



	void OnEnable()
	{
	}
	#endregion MonoBehaviour Functions

	void Dismiss() {
		// Only hides the button; it loads nothing and leaves timeScale as it is.
		NextButton.SetActive(false);
	}
	
	
	public void CompletionTime()
	{	
		// recentScore is a shared static string holding the finishing time; it is shown as-is here
		// and then parsed again by GetStar.
		Timer.text = LoadNextLevel.recentScore; 
		
		GetStar ();
	}
	
	
	//=================================================================
	void MainMenu (){
		
		// timeScale is global and survives scene loads, so it is reset to 1 before leaving in case
		// the game was paused.
		Time.timeScale = 1;
		// Loads build index 1, the same scene PauseManager.MainMenu loads.
		Application.LoadLevel (1);
	}


	void Restart() {

		Time.timeScale = 1;
		// Reloading the current build index restarts the level from scratch.
		Application.LoadLevel (Application.loadedLevel);

	}
	void NextLevel()
	{
		// Reads the best star count saved for this level (loadedLevel - 1); one star from any
		// earlier run is enough to load the next build index.
		if (PlayerPrefs.GetInt ("StarLevel" + (Application.loadedLevel - 1).ToString (), 0) > 0) {
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel + 1);
	}
	else
		{
			// With no star saved, the player stays on this screen and the button is shown instead.
			NextButton.SetActive(true);
	}
	}

	/// <summary>
	/// Must run after recentScore is set, since it parses that string rather than the label; the
	/// result drives the star panels and two PlayerPrefs keys.
	/// </summary>
	void GetStar(){
		int count = 0;

		Debug.Log ("Recent Score: " + LoadNextLevel.recentScore);
		// float.Parse throws on text that is not a number; the invariant culture reads the "." of
		// "MM.SS" as the decimal point on every device.
		LoadNextLevel.currentScore	= float.Parse (LoadNextLevel.recentScore, CultureInfo.InvariantCulture);
		
		
		// Levels are numbered by scene index minus one, so scene 2 is level 1. Every branch has
		// three limits a < b < c: a time in (0, a] gives 3 stars, (a, b] gives 2, (b, c] gives 1,
		// and anything else gives 0, including zero, a negative time or a time above c. Levels 1
		// and 2, and any lower index, share this first set.
		if(Application.loadedLevel - 1 <= 2){
			Debug.Log("jdoe11");
			// Example: a time of 0.07 fails the first test and passes the second, so count is 2; a
			// time of 1.5 is above 1.2 and gives 0.
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 0.05f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 0.05f && LoadNextLevel.currentScore <= 0.08f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 0.08f && LoadNextLevel.currentScore <= 1.2f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 > 2 && Application.loadedLevel - 1 <= 4){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 0.14f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 0.14f && LoadNextLevel.currentScore <= 0.18f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 0.18f && LoadNextLevel.currentScore <= 1.35f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 5){
			// Example: a time of 2.0 is above 1.5 and within 3.4, so level 5 gives one star.
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.1f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.1f && LoadNextLevel.currentScore <= 1.5f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.5f && LoadNextLevel.currentScore <= 3.4f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 6){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 0.5f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 0.5f && LoadNextLevel.currentScore <= 1.5f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.5f && LoadNextLevel.currentScore <= 3.55f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 7){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.3f && LoadNextLevel.currentScore <= 1.5f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.5f && LoadNextLevel.currentScore <= 3.55f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 8){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.3f && LoadNextLevel.currentScore <= 	1.55f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.55f && LoadNextLevel.currentScore <= 4.2f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 9){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.4f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.4f && LoadNextLevel.currentScore <= 1.55f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.55f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 10){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.30f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.30f && LoadNextLevel.currentScore <= 1.55f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.55f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 11){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.3f && LoadNextLevel.currentScore <= 3.00f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3.00f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 12){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.3f && LoadNextLevel.currentScore <= 3.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3.30f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 13){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.5f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.5f && LoadNextLevel.currentScore <= 3.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3.30f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 14){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2f && LoadNextLevel.currentScore <= 2.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 2.30f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 15){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2f && LoadNextLevel.currentScore <= 2.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 2.30f && LoadNextLevel.currentScore <= 5.30f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 16){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2f && LoadNextLevel.currentScore <= 2.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 2.30f && LoadNextLevel.currentScore <= 5.6f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 17){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2f && LoadNextLevel.currentScore <= 2.30f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 2.30f && LoadNextLevel.currentScore <= 5f){
				count = 1;
			}else{
				count = 0;
			}
		}else if(Application.loadedLevel - 1 == 18){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.3f && LoadNextLevel.currentScore <= 3f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3f && LoadNextLevel.currentScore <= 5f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 19){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.45f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.45f && LoadNextLevel.currentScore <= 3.56f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3.56f && LoadNextLevel.currentScore <= 5.6f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 20){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.2f && LoadNextLevel.currentScore <= 3.25f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 3.25f && LoadNextLevel.currentScore <= 5.3f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 21){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.2f && LoadNextLevel.currentScore <= 4.25f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.25f && LoadNextLevel.currentScore <= 5.3f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 22){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.3f && LoadNextLevel.currentScore <= 4.4f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.4f && LoadNextLevel.currentScore <= 5.5f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 23 || Application.loadedLevel - 1 == 24){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.2f && LoadNextLevel.currentScore <= 4.3f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.3f && LoadNextLevel.currentScore <= 5.4f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 25){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.1f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.1f && LoadNextLevel.currentScore <= 4.2f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.2f && LoadNextLevel.currentScore <= 5.3f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 26){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.5f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.5f && LoadNextLevel.currentScore <= 4.55f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.55f && LoadNextLevel.currentScore <= 5.6f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 27){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3f && LoadNextLevel.currentScore <= 4.1f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.1f && LoadNextLevel.currentScore <= 7.2f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 28){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 4f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 4f && LoadNextLevel.currentScore <= 5.15f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 5.15f && LoadNextLevel.currentScore <= 7.3f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 29){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.2f && LoadNextLevel.currentScore <= 4.3f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.3f && LoadNextLevel.currentScore <= 7.4f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 30){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 3.5f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 3.5f && LoadNextLevel.currentScore <= 4.55f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 4.55f && LoadNextLevel.currentScore <= 7.6f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else if(Application.loadedLevel - 1 == 31){
			if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 2.2f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 2.2f && LoadNextLevel.currentScore <= 2.3f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 2.3f && LoadNextLevel.currentScore <= 5.40f){
				count = 1;
			}else{
				count = 0;
			}
		}
		else {
			
		if(LoadNextLevel.currentScore > 0 && LoadNextLevel.currentScore <= 1.1f){
				count = 3;
			}else if(LoadNextLevel.currentScore > 1.1f && LoadNextLevel.currentScore <= 1.2f){
				count = 2;
				
			}else if(LoadNextLevel.currentScore > 1.2f && LoadNextLevel.currentScore <= 1.3f){
				count = 1;
			}else{
				count = 0;
			}
		}
		
		// Exactly one panel is enabled for one to three stars and all four are disabled for none,
		// so a panel left on from earlier never shows through.
		if(count == 3){
			
			StarSprite[3].enabled = true;
			StarSprite[2].enabled = false;
			StarSprite[1].enabled = false;
			StarSprite[0].enabled = false;
		}else if(count == 2){
			StarSprite[3].enabled = false;
			StarSprite[2].enabled = true;
			StarSprite[1].enabled = false;
			StarSprite[0].enabled = false;
			
		}else if(count == 1){
			
			StarSprite[3].enabled = false;
			StarSprite[2].enabled = false;
			StarSprite[1].enabled = true;
			StarSprite[0].enabled = false;
		}else{
			
			StarSprite[3].enabled = false;
			StarSprite[2].enabled = false;
			StarSprite[1].enabled = false;
			StarSprite[0].enabled = false;
		}
		
		// Stores the count only when it is at least the saved best, so a worse run never lowers
		// the record; with no key, the default 0 lets any count through.
		if (PlayerPrefs.GetInt ("StarLevel" + (Application.loadedLevel - 1).ToString (), 0) <= count) {
			Debug.Log("inside star loop");
			PlayerPrefs.SetInt ("StarLevel" + (Application.loadedLevel - 1).ToString (), count);
		}
		Debug.Log ("loaded level" + (Application.loadedLevel - 1).ToString ());
		Debug.Log ("get star val" + PlayerPrefs.GetInt ("StarLevel" + (Application.loadedLevel - 1).ToString (), 0));
		// The unlock check reads the saved best, not this run's count, so a level starred earlier
		// still unlocks the next one after a zero-star run. The key is "Level" plus the scene
		// index, so level n writes Level(n+1): finishing level 1 in scene 2 writes Level2, which
		// LevelSelection reads as the flag for its second button.
		if (PlayerPrefs.GetInt ("StarLevel" + (Application.loadedLevel - 1).ToString (), 0) > 0) {
			PlayerPrefs.SetInt ("Level" + Application.loadedLevel.ToString (), 1);
			
		}
		
	}
}
