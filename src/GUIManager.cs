/*
 * Drives a menu screen: on start it loads the sound and control-mode preferences from PlayerPrefs
 * into sprites and hides the settings and store panels. Handler methods then flip those
 * preferences, update the matching sprites, show or hide the panels, or load scene 1.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	public GameObject SettingObject;
	public GameObject StoreObject;

	public UISprite SoundSprite;
	public UISprite[] ControlSprites;

	public static bool FirstTimeRun = false;

	// Use this for initialization
	void Start () {

		FirstTimeRun = false;
		SetData ();
		SettingObject.SetActive (false);
		StoreObject.SetActive (false);

	}

	void SetData()
	{
		// Defaults SOUND to 1 on first run so the check below shows the tick sprite.
		if (!PlayerPrefs.HasKey ("SOUND")) {
						PlayerPrefs.SetInt ("SOUND", 1);
		}

		if (PlayerPrefs.GetInt ("SOUND") == 1) {
			SoundSprite.spriteName = "TickHD";
				} else {
			SoundSprite.spriteName = "ExHD";
		}
	

		// A missing Controls key reads as 0, so steering is the default mode. ControlSprites needs
		// at least four entries, and indexes 2 and 3 are shown one at a time.
		if (PlayerPrefs.GetInt ("Controls") == 0) {
			ControlSprites [0].spriteName = "sterring_on";
			ControlSprites [1].spriteName = "tilt_off";
			ControlSprites [2].enabled = true;
			ControlSprites [3].enabled = false;
				} else {
			ControlSprites [0].spriteName = "steering_off";
			ControlSprites [1].spriteName = "tilt_on";
			ControlSprites [2].enabled = false;
			ControlSprites [3].enabled = true;
		}
	}
	
	void OnSoundPress()
	{
		// Toggles between 1 and 0; any other stored value turns sound on.
		if (PlayerPrefs.GetInt ("SOUND") == 1) {
						PlayerPrefs.SetInt ("SOUND", 0);
				SoundSprite.spriteName = "ExHD";
				} else {

			PlayerPrefs.SetInt ("SOUND", 1);
			SoundSprite.spriteName = "TickHD";
		}
	}

	void OnSteering()
	{
		PlayerPrefs.SetInt ("Controls", 0);
		ControlSprites [0].spriteName = "sterring_on";
		ControlSprites [1].spriteName = "tilt_off";
		ControlSprites [2].enabled = true;
		ControlSprites [3].enabled = false;
	}

	void OnTilt()
	{
		PlayerPrefs.SetInt ("Controls", 1);
		ControlSprites [0].spriteName = "steering_off";
		ControlSprites [1].spriteName = "tilt_on";
		ControlSprites [2].enabled = false;
		ControlSprites [3].enabled = true;
	}

	void OnCross()
	{
		SettingObject.SetActive (false);
	}

	void OnPlay()
	{
	

		Application.LoadLevel (1);
	}

	void OnReview()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lorvetor.minicarparking");
	}

	void OnLike()
	{


	}

	void OnSettings()
	{
		// Sets ShowTute to 1 each time settings open.
		PlayerPrefs.SetInt ("ShowTute", 1);
		SettingObject.SetActive (true);
	}
	
	void OnStore()
	{
		StoreObject.SetActive (true);
	}

	void OnStoreCancle()
	{
		StoreObject.SetActive (false);
	}

}
