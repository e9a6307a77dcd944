using UnityEngine;

/// <summary>
/// Sits on the parking spot's trigger. When the car enters, the time as the HUD shows it is kept
/// in recentScore and saved, and InGame turns isLevelFinished into the completion screen.
/// LevelCompleteManager reads recentScore and writes currentScore.
/// </summary>
public class LoadNextLevel : MonoBehaviour {

	public static bool isLevelFinished;
	public static string recentScore;
	public static float currentScore;

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.name == "Player"){
			// "MM.SS": 0 min 45 s is "00.45", 1 min 5 s is "01.05".
			recentScore = string.Format("{0:00}.{1:00}", ScoreCounter.minutes, ScoreCounter.seconds);
			ScoreCounter.saveScore();
			isLevelFinished = true;
		}
	}
}
