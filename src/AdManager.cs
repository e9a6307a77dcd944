/*
 * Sets up the Chartboost SDK on Start from the inspector ID and signature, copied into static
 * fields, and shows an interstitial if online; Escape quits the app.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour
{

    public string ChartboostID = "YOUR_CHARTBOOST_APP_ID";
    public string ChartboostSecret = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public static string ChartboostIDAndroid ;
    public static string ChartboostSecretAndroid;

	static int Instance;

    
    bool autocache = true;
     
    bool ageGate = false;

	void Start ()
	{

		Instance ++;
		
		// Taken from the component's fields on every Start.
		ChartboostIDAndroid = ChartboostID;
		ChartboostSecretAndroid = ChartboostSecret;

		Chartboost.setShouldPauseClickForConfirmation(ageGate);
         
        Chartboost.setAutoCacheAds(autocache); 

		Debug.Log ("Is Initialized: " + Chartboost.isInitialized());

		Chartboost.CreateWithAppId( ChartboostIDAndroid, ChartboostSecretAndroid); 

		Debug.Log ("ID "  + ChartboostIDAndroid); 

		// The startup interstitial is only cached and shown when some network is reachable;
		// offline, Start ends after initialization.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{  
			Chartboost.cacheInterstitial (CBLocation.Startup);     
			Chartboost.showInterstitial (CBLocation.Default); 
		} 
	}

	public void Update()
	{
		// GetKeyUp fires once, on release; on Android the back button reports as Escape.
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.Quit();
	}
}
