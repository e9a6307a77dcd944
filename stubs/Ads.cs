// Stand-ins for the ad plug-ins (Chartboost, Unity Ads, Heyzap): no ad network is reached here;
// each call is logged.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation Startup = new CBLocation { name = "Startup" };
		public static CBLocation Default = new CBLocation { name = "Default" };
		string name;
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static bool initialized;

		public static bool isInitialized() { return initialized; }
		public static void setShouldPauseClickForConfirmation(bool shouldPause) { Debug.Log("Chartboost.setShouldPauseClickForConfirmation " + shouldPause); }
		public static void setAutoCacheAds(bool autoCacheAds) { Debug.Log("Chartboost.setAutoCacheAds " + autoCacheAds); }

		public static void CreateWithAppId(string appId, string appSignature)
		{
			initialized = true;
			Debug.Log("Chartboost.CreateWithAppId " + appId + " " + appSignature);
		}

		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost.cacheInterstitial " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost.showInterstitial " + location); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
			Debug.Log("Advertisement.Initialize " + gameId);
		}

		/// <summary>
		/// isReady turns true as soon as Initialize has run, while Unity Ads is ready only once an
		/// ad has been fetched; Show displays nothing here.
		/// </summary>
		public static bool isReady() { return initialized; }
		public static void Show() { Debug.Log("Advertisement.Show"); }
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Debug.Log("HeyzapAds.start " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("HZInterstitialAd.show " + tag); }
}
