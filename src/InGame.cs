/*
 * Runs the in-game screen of a driving level. Awake and Start set up the rain and the pedal skins
 * and re-apply the camera mode kept in a static field. Each frame, Update draws the elapsed time
 * from ScoreCounter and redraws the heart icons when RunOnce is raised. When ShowQuickRepair is
 * called, it freezes the car and starts a five-second countdown that reloads the level unless
 * QuickRepair stops it by spending a stored repair. With no repair stored, QuickRepair pauses time
 * and starts an in-app purchase, and the purchase events heard while the component is enabled
 * resume play. The level index used throughout is Application.loadedLevel minus 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

public class InGame : MonoBehaviour {

	/// <summary>
	/// Start hides indices 0, 1 and 3. Index 0 is the panel opened by PauseAction and closed by
	/// OnCross. Index 1 is shown when the level finishes or OnCancle runs, and index 3 is hidden at
	/// those same moments.
	/// </summary>
	public GameObject[] Screens;
	/// <summary>
	/// Rewritten every frame by Update from ScoreCounter.minutes and ScoreCounter.seconds.
	/// </summary>
	public UILabel Timer;
	/// <summary>
	/// CompletionTime is called once, on the frame Update sees LoadNextLevel.isLevelFinished.
	/// </summary>
	public LevelCompleteManager Levelcomplete;
	/// <summary>
	/// Heart icons matched by index to HealthScript.Lifes: with n lives, icons 0 to n-1 stay shown
	/// and icons n and above are hidden.
	/// </summary>
	public GameObject[] lifes;
	/// <summary>
	/// Found in Start before SetcameraAngle runs, because both camera methods write distance and
	/// height through it.
	/// </summary>
	private CarSmoothFollow carfollow;
	/// <summary>
	/// Spawned at the position of the heart icon being removed.
	/// </summary>
	public GameObject LifeParticle;
	public GameObject QuickRepairObject;
	/// <summary>
	/// RainObject is overwritten in Awake by a lookup of the object named "Weather", so any value
	/// assigned in the inspector is replaced.
	/// </summary>
	public GameObject WeatherButton,RainObject;
	/// <summary>
	/// Kept in step with RainObject's active state, so each OnWeather call does the opposite of the
	/// last.
	/// </summary>
	bool rainInScene;
	public UILabel DeathTimer;
	public UILabel QuickRepairLabel;
	/// <summary>
	/// Counts the repair countdowns that ran to the end. It is static, so it survives the reload in
	/// HideQuickRepair, and nothing here resets it, so the interstitial check passes only on the
	/// fourth expiry.
	/// </summary>
	static int Count;
	/// <summary>
	/// RunOnce is a one-shot request: the next Update redraws the hearts and clears it. InGameRepir
	/// marks a purchase started from QuickRepair, so PurchaseSucceeded spends the bought repair at
	/// once.
	/// </summary>
	public static bool RunOnce,InGameRepir;
	/// <summary>
	/// Static, so the chosen view survives level reloads. Mode 0 uses the orbit camera, and modes 1
	/// and 2 use the follow camera with per-level distance and height.
	/// </summary>
	public static int CameraMode;
	/// <summary>
	/// Static and found by name in Start. It is hidden while paused, during the repair offer and
	/// when the level finishes.
	/// </summary>
	public static GameObject Controls=null;
	public UISprite Accelarator,ReversePadel,brakePadal;
	/// <summary>
	/// Loaded from Resources in Start. Only their names are used, to pick the matching sprites on
	/// the pedal UISprites.
	/// </summary>
	private Texture2D[] AccelaratorTextures;
	private Texture2D[] ReversePadelTextures;
	private Texture2D[] brakePadalTextures;
	
	
	/// <summary>
	/// Hidden while the repair offer is on screen and shown again when a repair is spent.
	/// </summary>
	public GameObject PauseButton;



	/// <summary>
	/// Re-applies the stored CameraMode without advancing it. Unlike CameraAction it handles mode
	/// 0 as orbit, so a value of 3 or more matches no branch and leaves the camera as it was.
	/// </summary>
	void SetcameraAngle(){
		Debug.Log("tester on"+CameraMode.ToString()+";;;"+(Application.loadedLevel-1).ToString());
		if (CameraMode==1) {
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=false;
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=true;
			// Distance and height per level index, with distance 10 and height 4 for any index not
			// listed, including 0. For example, loadedLevel 8 gives index 7, so distance 15 and
			// height 7. CameraAction holds the same table, and both must stay equal, or the view
			// picked by key differs from the one re-applied after a reload.
			switch (Application.loadedLevel-1) {
			case 1:
				carfollow.distance=9;carfollow.height=4;
				break;
			case 2:
				carfollow.distance=9;carfollow.height=4;
				break;
			case 3:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 4:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 5:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 6:
				carfollow.distance=12;carfollow.height=7;
				break;
			case 7:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 8:
				carfollow.distance=10;carfollow.height=8;
				break;
			case 9:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 10:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 11:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 12:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 13:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 14:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 15:
				carfollow.distance=10;carfollow.height=3;
				break;
			case 16:
				carfollow.distance=15;carfollow.height=5;
				break;
			case 17:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 18:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 19:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 20:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 21:
				carfollow.distance=13;carfollow.height=10;
				break;
			case 22:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 23:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 24:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 25:
				carfollow.distance=20;carfollow.height=7;
				break;
			case 26:
				carfollow.distance=8;carfollow.height=3;
				break;
			case 27:
				carfollow.distance=20;carfollow.height=5;
				break;
			case 28:
				carfollow.distance=30;carfollow.height=4;
				break;
			case 29:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 30:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 31:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 32:
				carfollow.distance=40;carfollow.height=20;
				break;
			case 33:
				carfollow.distance=15;carfollow.height=5;
				break;
			default:
				carfollow.distance=10;carfollow.height=4;
				break;
			}
			
			
			
		}
		
		else if(CameraMode==2){
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=false;
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=true;
			// This mode keeps distance 10 for every level and varies only the height. For example,
			// index 32 gives height 100, and unlisted indices give 20.
			switch (Application.loadedLevel-1) {
			case 1:
				carfollow.distance=10;carfollow.height=20;
				break;
			case 2:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 3:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 4:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 5:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 6:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 7:
				carfollow.distance=10;carfollow.height=35;
				break;
			case 8:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 9:
				carfollow.distance=10;carfollow.height=25;
				break;
			case 10:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 11:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 12:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 13:
				carfollow.distance=10;carfollow.height=25;
				break;
			case 14:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 15:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 16:
				carfollow.distance=10;carfollow.height=50;
				break;
			case 17:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 18:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 19:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 20:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 21:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 22:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 23:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 24:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 25:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 26:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 27:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 28:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 29:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 30:
				carfollow.distance=10;carfollow.height=35;
				break;
			case 31:
				carfollow.distance=10;carfollow.height=80;
				break;
			case 32:
				carfollow.distance=10;carfollow.height=100;
				break;
			case 33:
				carfollow.distance=10;carfollow.height=50;
				break;
			default:
				carfollow.distance=10;carfollow.height=20;
				break;
			}
		}
		else if(CameraMode==0){
			
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=false;
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=true;
			// CameraMode is already 0 here, so this assignment leaves the state unchanged.
			CameraMode=0;
		}
	}

	/// <summary>
	/// Runs before Start on every scene load, including the reloads done by HideQuickRepair.
	/// </summary>
	void Awake(){
		ScoreCounter.resetTime();
		// GameObject.Find returns null when no active object has this name, so the null checks
		// below let such scenes load without rain.
		RainObject=GameObject.Find("Weather");
		// Rain is on for indices 10, 12, 15, 21, 24 to 28 and 30. For example, loadedLevel 11
		// gives index 10, so rain is on.
		if(Application.loadedLevel-1==10 || Application.loadedLevel-1==15 || Application.loadedLevel-1==12 || 
			Application.loadedLevel-1==21 || Application.loadedLevel-1==24 || Application.loadedLevel-1==25 || 
			Application.loadedLevel-1==26 || Application.loadedLevel-1==27 || Application.loadedLevel-1==28 ||
			Application.loadedLevel-1==30){
			rainInScene = true;
			if(RainObject!=null)
				RainObject.SetActive(true);
		}
		else{
			rainInScene = false;
			if(RainObject!=null)
				RainObject.SetActive(false);
		}

		// An absent RemoveAds key reads as 0, so ads start unless it was set to 1, and only when
		// the network is reachable.
		if (PlayerPrefs.GetInt("RemoveAds")!=1 && Application.internetReachability!= NetworkReachability.NotReachable) {
			HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		}
		
		
	}
	// Use this for initialization
	void Start() {
		AccelaratorTextures = Resources.LoadAll("peddles/Up/", typeof(Texture2D)).Cast<Texture2D>().ToArray ();
		ReversePadelTextures = Resources.LoadAll("peddles/Down/", typeof(Texture2D)).Cast<Texture2D>().ToArray ();
		brakePadalTextures = Resources.LoadAll("peddles/pause/", typeof(Texture2D)).Cast<Texture2D>().ToArray ();
		// A Player value n from 1 to 5 takes texture n-1 from each folder, so each folder needs at
		// least five textures for Player 5. Values 0 and above 5 leave the pedals as placed in the
		// scene.
		switch (PlayerPrefs.GetInt("Player")) {
		case 0:
			
			break;
		case 1:
			// Cases 1 to 5 move the accelerator and brake parents to fixed heights of -25 and
			// -110.5, keeping their x and setting z to 1.
			Accelarator.transform.parent.transform.localPosition=new Vector3(Accelarator.transform.parent.transform.localPosition.x,-25,1);
			brakePadal.transform.parent.transform.localPosition=new Vector3(brakePadal.transform.parent.transform.localPosition.x,-110.5f,1);
			Accelarator.spriteName=AccelaratorTextures[0].name;
			ReversePadel.spriteName=ReversePadelTextures[0].name;
			brakePadal.spriteName=brakePadalTextures[0].name;
			break;
		case 2:
			Accelarator.transform.parent.transform.localPosition=new Vector3(Accelarator.transform.parent.transform.localPosition.x,-25,1);
			brakePadal.transform.parent.transform.localPosition=new Vector3(brakePadal.transform.parent.transform.localPosition.x,-110.5f,1);
			Accelarator.spriteName=AccelaratorTextures[1].name;
			ReversePadel.spriteName=ReversePadelTextures[1].name;
			brakePadal.spriteName=brakePadalTextures[1].name;

			break;
		case 3:
			Accelarator.transform.parent.transform.localPosition=new Vector3(Accelarator.transform.parent.transform.localPosition.x,-25,1);
			brakePadal.transform.parent.transform.localPosition=new Vector3(brakePadal.transform.parent.transform.localPosition.x,-110.5f,1);
			Accelarator.spriteName=AccelaratorTextures[2].name;
			ReversePadel.spriteName=ReversePadelTextures[2].name;
			brakePadal.spriteName=brakePadalTextures[2].name;
			break;
		case 4:
			Accelarator.transform.parent.transform.localPosition=new Vector3(Accelarator.transform.parent.transform.localPosition.x,-25,1);
			brakePadal.transform.parent.transform.localPosition=new Vector3(brakePadal.transform.parent.transform.localPosition.x,-110.5f,1);
			Accelarator.spriteName=AccelaratorTextures[3].name;
			ReversePadel.spriteName=ReversePadelTextures[3].name;
			brakePadal.spriteName=brakePadalTextures[3].name;
			break;
		case 5:
			Accelarator.transform.parent.transform.localPosition=new Vector3(Accelarator.transform.parent.transform.localPosition.x,-25,1);
			brakePadal.transform.parent.transform.localPosition=new Vector3(brakePadal.transform.parent.transform.localPosition.x,-110.5f,1);
			Accelarator.spriteName=AccelaratorTextures[4].name;
			ReversePadel.spriteName=ReversePadelTextures[4].name;
			brakePadal.spriteName=brakePadalTextures[4].name;
			break;
		default:
			
			break;
		}
		
		Screens[0].SetActive(false);Screens[1].SetActive(false);Screens[3].SetActive(false);
		QuickRepairObject.SetActive(false);
		
		// The weather button is shown only when the stored value is exactly 1. Otherwise it is
		// left as set in the scene.
		if (PlayerPrefs.GetInt("Weather")==1) {
			WeatherButton.SetActive(true);
		}

		
		// Both lookups must come before SetcameraAngle, which writes through carfollow.
		Controls=GameObject.Find("Controls");
		carfollow=GameObject.Find("Camera").GetComponent<CarSmoothFollow>();
		SetcameraAngle();
		// Five or more lives show every icon, and exactly 3 hides icons 3 and 4. Any other count
		// leaves the icons as set in the scene, and no particle is spawned here, unlike in Update.
		if (HealthScript.Lifes>=5) {
			for (int i = 0; i < lifes.Length; i++) {
				lifes[i].SetActive(true);
			}
		}
		else if(HealthScript.Lifes==3){
			for (int i = 0; i < lifes.Length; i++) {
				if(i==3 || i==4)
					lifes[i].SetActive(false);
				else
					lifes[i].SetActive(true);
			}
			
		}
	}

	/// <summary>
	/// Flips rain on or off. Unlike Awake, it does not check RainObject for null.
	/// </summary>
	void OnWeather(){
		if(!rainInScene){
			rainInScene = true;
			RainObject.SetActive(true);
		}
		else{
			rainInScene = false;
			RainObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Steps the camera mode once per press of A.
		if (Input.GetKeyDown(KeyCode.A)) {
			CameraAction();
		}
		// Escape also receives the Android back button in Unity, so releasing it quits the app.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
		}
		
		// The timer is built by joining minutes and seconds into a decimal string, e.g. 3 min 5 s
		// becomes "3.05", then parsed and padded. Trailing zeros are lost in the parse, so a
		// seconds value that is a multiple of 10 gets a literal 0 appended: 3 and 40 gives "3.4"
		// and then "03.40", and 3 and 0 gives "3.0" and then "03.00". The invariant culture reads
		// and writes the "." as the decimal point on every device.
		if(ScoreCounter.seconds<10 && ScoreCounter.minutes==0)
			Timer.text =string.Format(CultureInfo.InvariantCulture, "0{0:0.00}", float.Parse(ScoreCounter.minutes+".0"+ScoreCounter.seconds, CultureInfo.InvariantCulture));
		else if(ScoreCounter.seconds%10==0 && ScoreCounter.minutes<10)
			Timer.text =string.Format(CultureInfo.InvariantCulture, "0{0:0.0}0", float.Parse(ScoreCounter.minutes+"."+ScoreCounter.seconds, CultureInfo.InvariantCulture));
		else if(ScoreCounter.seconds%10==0)
			Timer.text =string.Format(CultureInfo.InvariantCulture, "{0:0.0}0", float.Parse(ScoreCounter.minutes+"."+ScoreCounter.seconds, CultureInfo.InvariantCulture));
		else if(ScoreCounter.minutes<10 && ScoreCounter.seconds<10)
			Timer.text =string.Format(CultureInfo.InvariantCulture, "0{0}", float.Parse(ScoreCounter.minutes+".0"+ScoreCounter.seconds, CultureInfo.InvariantCulture));
		else if(ScoreCounter.minutes<10)
			Timer.text =string.Format(CultureInfo.InvariantCulture, "0{0}", float.Parse(ScoreCounter.minutes+"."+ScoreCounter.seconds, CultureInfo.InvariantCulture));
		else
			Timer.text =string.Format(CultureInfo.InvariantCulture, "{0}", float.Parse(ScoreCounter.minutes+"."+ScoreCounter.seconds.ToString("00"), CultureInfo.InvariantCulture));
		
		// Each life count hides the icons from index Lifes upward and spawns LifeParticle at icon
		// Lifes, the one just lost. For example, Lifes 2 spawns at icon 2, hides icons 2 to 4 and
		// shows icons 0 and 1. A count outside 0 to 5 changes nothing but still clears the flag.
		if (RunOnce) {
			RunOnce=false;
			if (HealthScript.Lifes>=5) {
				for (int i = 0; i < lifes.Length; i++) {
					lifes[i].SetActive(true);
				}
			}
			else if(HealthScript.Lifes==4){
				for (int i = 0; i < lifes.Length; i++) {
					if(i==4){
						Instantiate(LifeParticle,lifes[i].transform.position,transform.rotation);
						lifes[i].SetActive(false);
					}
					else
						lifes[i].SetActive(true);
				}
			}
			else if(HealthScript.Lifes==3){
				for (int i = 0; i < lifes.Length; i++) {
					if(i==3){
						Instantiate(LifeParticle,lifes[i].transform.position,transform.rotation);
						lifes[i].SetActive(false);
					}
					else if(i==4)
						lifes[i].SetActive(false);
					else
						lifes[i].SetActive(true);
				}
			}
			else if(HealthScript.Lifes==2){
				for (int i = 0; i < lifes.Length; i++) {
					if(i==2){
						Instantiate(LifeParticle,lifes[i].transform.position,transform.rotation);
						lifes[i].SetActive(false);
					}
					else if(i==3 || i==4)
						lifes[i].SetActive(false);
					else
						lifes[i].SetActive(true);
				}
			}
			
			else if(HealthScript.Lifes==1){
				// For one and zero lives, the particle takes the icon's rotation rather than this
				// object's, and it spawns before the loop hides the icons.
				Instantiate(LifeParticle,lifes[1].transform.position,lifes[1].transform.rotation);
				for (int i = 0; i < lifes.Length; i++) {
					if(i==2 || i==3 || i==4 || i==1)
						lifes[i].SetActive(false);
					else
						lifes[i].SetActive(true);
				}
			}
			else if(HealthScript.Lifes==0){
				Instantiate(LifeParticle,lifes[0].transform.position,lifes[0].transform.rotation);
				for (int i = 0; i < lifes.Length; i++) {
					lifes[i].SetActive(false);
				}
			}
		}
		// The flag is cleared here, so the finish panel opens and CompletionTime runs once per
		// finish.
		if (LoadNextLevel.isLevelFinished) {
			Controls.SetActive(false);
			LoadNextLevel.isLevelFinished=false;
			Levelcomplete.CompletionTime();
			Screens[3].SetActive(false);Screens[1].SetActive(true);
		}
	}

	public void ShowQuickRepair(){
		// Freezing every axis of the Player rigidbody holds the car in place until QuickRepair
		// releases it.
		GameObject.Find("Player").transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
		PauseButton.SetActive(false);Controls.SetActive(false);
		QuickRepairObject.SetActive(true);
		// A repair count that was never stored reads as 0.
		QuickRepairLabel.text="x "+PlayerPrefs.GetInt("QuickRepair");
		// Started by name, so StopCoroutine with the same name in QuickRepair can cancel it.
		StartCoroutine("HideQuickRepair");
		
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so while a purchase holds timeScale at 0 the countdown
	/// stands still on its current digit.
	/// </summary>
	IEnumerator HideQuickRepair() {
		DeathTimer.text="5";
		yield return new WaitForSeconds (1.0f);
		DeathTimer.text="4";
		yield return new WaitForSeconds (1.0f);
		DeathTimer.text="3";
		yield return new WaitForSeconds (1.0f);
		DeathTimer.text="2";
		yield return new WaitForSeconds (1.0f);
		DeathTimer.text="1";
		yield return new WaitForSeconds (1.0f);
		DeathTimer.text=string.Empty;
		QuickRepairObject.SetActive(false);

		Count++;
		if (Count==4 && Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			// The interstitial is shown only with the network reachable and ads not removed, and
			// only when Count is exactly 4.
			HZInterstitialAd.show("default");
		}

		// Reloading the current scene restarts the level from Awake, which resets the timer again.
		Application.LoadLevel(Application.loadedLevel);
		StopCoroutine("HideQuickRepair");
		

	}
	
	public void QuickRepair(){
		int tempint=PlayerPrefs.GetInt("QuickRepair");
		
		// With a stored repair, the countdown is cancelled and play resumes on the spot. For
		// example, a stored count of 2 becomes 1.
		if (tempint>0) {
			
			StopCoroutine("HideQuickRepair");
			
			PauseButton.SetActive(true);
			GameObject.Find("Player").transform.rigidbody.constraints=RigidbodyConstraints.None;
			tempint-=1;
			PlayerPrefs.SetInt("QuickRepair", tempint);
			
			Controls.SetActive(true);
			// Makes the next Update redraw the hearts. With 3 lives, that spawns the particle at
			// icon 3 and hides icons 3 and 4.
			RunOnce=true;
			QuickRepairObject.SetActive(false);
			ScoreCounter.resetTime();
			ScoreCounter.seconds=0;
			ScoreCounter.minutes=0;
			// On indices 24 to 28, only HealthScript.QuickRepairCar is set and the life count is
			// left alone. Elsewhere, lives reset to 5 when the stored Player_hearts is above 3,
			// and to 3 otherwise.
			if (Application.loadedLevel-1==24 || Application.loadedLevel-1==25 || Application.loadedLevel-1==26 || Application.loadedLevel-1==27 ||Application.loadedLevel-1==28) {
				HealthScript.QuickRepairCar=true;
			}
			else if(PlayerPrefs.GetInt("Player_hearts")>3){
				HealthScript.Lifes=5;
			}
			else{
				HealthScript.Lifes=3;
				
			}
		}
		else {
			// Time stops for the purchase, which also holds the countdown, and InGameRepir lets
			// PurchaseSucceeded finish the repair.
			InGameRepir = true;
			Time.timeScale=0;
			GoogleIAB.purchaseProduct("com.parkinghd.qickrepair","1");
		}
	}

	// The purchase's answer is heard while this is enabled.
	void OnEnable(){
		GoogleIAB.purchaseSucceededEvent += PurchaseSucceeded;
		GoogleIAB.purchaseFailedEvent += PurchaseFailed;
	}

	/// <summary>
	/// Unsubscribing keeps the static purchase events from calling this component after it is
	/// disabled or destroyed, as on a level reload.
	/// </summary>
	void OnDisable(){
		GoogleIAB.purchaseSucceededEvent -= PurchaseSucceeded;
		GoogleIAB.purchaseFailedEvent -= PurchaseFailed;
	}

	/// <summary>
	/// A bought repair is stocked and time runs again; if the purchase came from QuickRepair, the
	/// repair is spent at once.
	/// </summary>
	void PurchaseSucceeded(string productId){
		// Other product ids are ignored, and timeScale is left as it was.
		if (productId!="com.parkinghd.qickrepair")
			return;
		// When the purchase came from QuickRepair, this added repair is spent right away, so the
		// stored count goes from 0 to 1 and back to 0.
		PlayerPrefs.SetInt("QuickRepair", PlayerPrefs.GetInt("QuickRepair")+1);
		Time.timeScale=1;
		if (InGameRepir) {
			InGameRepir=false;
			QuickRepair();
		}
	}

	// Time runs again, so the repair countdown goes on and the level restarts.
	void PurchaseFailed(string error){
		Time.timeScale=1;
		// Clearing the flag means a later success for the same product only stocks the repair.
		InGameRepir=false;
	}

	/// <summary>
	/// Steps the camera through orbit, chase, overhead and back. It increments first, so from 0 it
	/// goes to chase, and reaching 3 wraps to orbit and sets CameraMode to 0.
	/// </summary>
	void CameraAction(){
		CameraMode++;
		if (CameraMode==1) {
			// Same distance and height table as in SetcameraAngle, which re-applies it after a
			// reload.
			switch (Application.loadedLevel-1) {
			case 1:
				carfollow.distance=9;carfollow.height=4;
				break;
			case 2:
				carfollow.distance=9;carfollow.height=4;
				break;
			case 3:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 4:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 5:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 6:
				carfollow.distance=12;carfollow.height=7;
				break;
			case 7:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 8:
				carfollow.distance=10;carfollow.height=8;
				break;
			case 9:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 10:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 11:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 12:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 13:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 14:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 15:
				carfollow.distance=10;carfollow.height=3;
				break;
			case 16:
				carfollow.distance=15;carfollow.height=5;
				break;
			case 17:
				carfollow.distance=10;carfollow.height=5;
				break;
			case 18:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 19:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 20:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 21:
				carfollow.distance=13;carfollow.height=10;
				break;
			case 22:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 23:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 24:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 25:
				carfollow.distance=20;carfollow.height=7;
				break;
			case 26:
				carfollow.distance=8;carfollow.height=3;
				break;
			case 27:
				carfollow.distance=20;carfollow.height=5;
				break;
			case 28:
				carfollow.distance=30;carfollow.height=4;
				break;
			case 29:
				carfollow.distance=10;carfollow.height=4;
				break;
			case 30:
				carfollow.distance=15;carfollow.height=7;
				break;
			case 31:
				carfollow.distance=25;carfollow.height=8;
				break;
			case 32:
				carfollow.distance=40;carfollow.height=20;
				break;
			case 33:
				carfollow.distance=15;carfollow.height=5;
				break;
			default:
				carfollow.distance=10;carfollow.height=4;
				break;
			}
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=false;
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=true;
			
		}
		else if(CameraMode==2){
			switch (Application.loadedLevel-1) {
			case 1:
				carfollow.distance=10;carfollow.height=20;
				break;
			case 2:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 3:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 4:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 5:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 6:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 7:
				carfollow.distance=10;carfollow.height=35;
				break;
			case 8:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 9:
				carfollow.distance=10;carfollow.height=25;
				break;
			case 10:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 11:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 12:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 13:
				carfollow.distance=10;carfollow.height=25;
				break;
			case 14:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 15:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 16:
				carfollow.distance=10;carfollow.height=50;
				break;
			case 17:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 18:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 19:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 20:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 21:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 22:
				carfollow.distance=10;carfollow.height=40;
				break;
			case 23:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 24:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 25:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 26:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 27:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 28:
				carfollow.distance=10;carfollow.height=70;
				break;
			case 29:
				carfollow.distance=10;carfollow.height=30;
				break;
			case 30:
				carfollow.distance=10;carfollow.height=35;
				break;
			case 31:
				carfollow.distance=10;carfollow.height=80;
				break;
			case 32:
				carfollow.distance=10;carfollow.height=100;
				break;
			case 33:
				carfollow.distance=10;carfollow.height=50;
				break;
			default:
				carfollow.distance=10;carfollow.height=20;
				break;
			}
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=false;
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=true;
		}
		else if (CameraMode==3) {
			GameObject.Find("Camera").GetComponent<CarSmoothFollow>().enabled=false;
			GameObject.Find("Camera").GetComponent<OrbitCamera>().enabled=true;
			CameraMode=0;
		}
	}
	
	void PauseAction(){
		// A timeScale of 0 halts physics and any scaled-time waits until OnCross sets it back to
		// 1.
		Time.timeScale=0;
		Screens[0].SetActive(true);
		Controls.SetActive(false);
	}

	void OnCross(){
		Time.timeScale=1;
		Screens[0].SetActive(false);
		Controls.SetActive(true);
	}

	void OnCancle(){
		// Swaps panel 3 for the finish panel 1.
		Screens[3].SetActive(false);Screens[1].SetActive(true);
	}
	void OnReview(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.pririzo.carparkingsimulation2014");
		
	}

	/// <summary>
	/// Each pedal has a press handler and a release handler. Its flag stays true from press until
	/// release.
	/// </summary>
	void OnForward(){
		CarControlScript.OnForwardClick = true;
	}

	void OnForwardRelease(){
		CarControlScript.OnForwardClick = false;
	}

	void OnBreak(){
		CarControlScript.OnBreakClick = true;
	}

	void OnBreakRelease(){
		CarControlScript.OnBreakClick = false;
	}

	void OnBackward(){
		CarControlScript.OnBackwardClick = true;
	}

	void OnBackwardRelease(){
		CarControlScript.OnBackwardClick = false;
	}
}
