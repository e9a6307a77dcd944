using UnityEngine; 
using System.Collections;

public class ShareOption : MonoBehaviour {


	
	private void shareFacebookCompleted() {
		new MobileNativeMessage(string.Empty, "Status Posted successfully!");
	}
	private void facebookNotAvailable() {
		new MobileNativeMessage(string.Empty, "Please login from facebook settings!");
	}
}



/// <summary>
/// Static helpers. Every public call returns early unless IsOkToCall is true.
/// </summary>
public class Sharing
{
	public enum SocialNetwork {Twitter, Facebook}
	
	const string MyAppSharingUrl = "http://app.example/share";

	static int screenshotSerialNumber = 0;

	// private but used from public methods, so it's here:
	static void showFacebookComposer (string notificationObject, string body, string url, string imagePath) {
		NativeSharing.showFacebookComposer(notificationObject, body, url, imagePath);
	}

	// private but used from public methods, so it's here:
	static void saveImageToPhotoAlbum (string imagePath) {
		NativeSharing.saveImageToPhotoAlbum(imagePath);
	}
	
	// private but used from public methods, so it's here:
	static bool socialNetworksAvailable () {
		return NativeSharing.socialNetworksAvailable();
	}
	
	// PUBLIC: ===============================
	
	
	// chech for platform:
	public static bool IsOkToCall() {
		// Only the iPhone player passes, and every other platform gets false.
		return Application.platform == RuntimePlatform.IPhonePlayer;

	}
	
	// share an image
	public static IEnumerator ShareScreenshotOnFacebook(string body) {
		if (!IsOkToCall()) yield break;

		// Uses a fixed file name, so each share overwrites the previous screenshot.
		Application.CaptureScreenshot ("screenshot.png");
		// The file is written at the end of this frame, so the composer is opened on the next.
		yield return null;

		showFacebookComposer("ShareOptions", body, MyAppSharingUrl, "screenshot.png");

	}
	
	
	public static IEnumerator SaveScreenshotToPhotoAlbum() {
		if (!IsOkToCall()) yield break;


		// The serial number gives each saved shot its own file: screenshot_0.png, screenshot_1.png
		// and so on. It is static and starts again from 0 on each launch.
		var imagePath = "screenshot_" + (screenshotSerialNumber) + ".png";

		Application.CaptureScreenshot (imagePath);
		screenshotSerialNumber++;
		// The file is written at the end of this frame, so it is saved on the next.
		yield return null;
		saveImageToPhotoAlbum(imagePath);

	}
	
	public static bool SocialNetworksEnabled(SocialNetwork socialNet) {
		if (!IsOkToCall()) return false;

		return socialNetworksAvailable();
	}


}
