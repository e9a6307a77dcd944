/*
 * Keeps a static minutes-and-seconds clock that Update advances from Time.time, and saveScore
 * stores it in PlayerPrefs per loaded level when it beats the saved time.
 */
using UnityEngine;
using System.Globalization;

public class ScoreCounter : MonoBehaviour {
	public static float highestScore = 0;
	
	private static float startTime;
	
	public static float seconds;
	
	public static int minutes;

	
	void Start () {
		startTime = Time.time;
	}
	
	void Update () {
		highestScore= -(startTime - Time.time);

		seconds = Mathf.Ceil(highestScore);
		
		// Ceil makes seconds reach 60 once elapsed time passes 59, for example at 59.2 s, so the
		// minute rolls over and timing restarts.
		if(seconds == 60)
		{
			startTime = Time.time;
			minutes++;
			seconds =0;
		}		
		
		
	}
	public static void resetTime(){
		startTime = Time.time;
		minutes =0;
		seconds = 0;
	}
	
	public static void saveScore(){

		// The time is stored as a minutes.seconds float with two-digit seconds: 2 min 7 s becomes
		// "2.07". The invariant culture makes the dot parse the same everywhere.
		string score_s = ""+minutes+" : "+seconds.ToString("00")+"";
		// A stored 0, also what a missing key reads as, counts as no record yet.
		if (PlayerPrefs.GetFloat("Level "+Application.loadedLevel) == 0){
			PlayerPrefs.SetFloat("Level "+Application.loadedLevel,float.Parse(score_s.Replace(" : ", "."), CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
		}else if(PlayerPrefs.GetFloat("Level "+Application.loadedLevel) > float.Parse(score_s.Replace(" : ", "."), CultureInfo.InvariantCulture)){
			PlayerPrefs.DeleteKey("Level "+Application.loadedLevel);
			PlayerPrefs.SetFloat("Level "+Application.loadedLevel,float.Parse(score_s.Replace(" : ", "."), CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			
		}

	}

}
