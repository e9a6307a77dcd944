// Stand-in for the phone's native share side. No account is signed in on this machine, so the
// composer answers the notification object with "facebookNotAvailable"; the composer and the
// photo album take only an image file that is written; social networks are reported unavailable.
using System.Collections.Generic;
using UnityEngine;

public static class NativeSharing
{
	public static List<string> album = new List<string>();

	public static void showFacebookComposer(string notificationObject, string body, string url, string imagePath)
	{
		Debug.Log("Facebook composer: " + body + " " + url + " " + (Application.screenshots.Contains(imagePath) ? imagePath : "no image"));
		GameObject.Find(notificationObject).SendMessage("facebookNotAvailable");
	}

	public static void saveImageToPhotoAlbum(string imagePath) { if (Application.screenshots.Contains(imagePath)) album.Add(imagePath); }

	public static bool socialNetworksAvailable() { return false; }
}
