/*
 * Plays levels to the parking spot through Program's script lines and checks the finish screen:
 * its timer text, which star panel is on, and the stars, unlock flag and best time saved in
 * PlayerPrefs. Scene numbers run one above level numbers, so Open(2) is level 1 and Open(26) is
 * level 25, as the keys read back show.
 */
using UnityEngine;
using Xunit;

public class CompletionTests : GameTest
{
	static bool[] Stars()
	{
		// Panels 1 to 3 are read and panel 0 is skipped. Only the earned star count's panel is
		// lit, so three stars reads {false, false, true} and no stars reads all false.
		UIPanel[] panels = Get<LevelCompleteManager>("LevelComplete").StarSprite;
		return new[] { panels[1].enabled, panels[2].enabled, panels[3].enabled };
	}

	[Fact]
	public void ParkingLevel1InFourSecondsEarnsThreeStarsAndASlowRunTakesNothingBack()
	{
		Open(2);
		// The "frames 1" after entering the spot lets the finish screen fill in before it is read.
		Run("frames 105", "enter ParkingSpot Player", "frames 1");
		Assert.Equal("00.04", Get<LevelCompleteManager>("LevelComplete").Timer.text);
		Assert.Equal(new[] { false, false, true }, Stars());
		Assert.Equal((3, 1, 0.04f), (PlayerPrefs.GetInt("StarLevel1"), PlayerPrefs.GetInt("Level2"), PlayerPrefs.GetFloat("Level 2")));
		Assert.Null(GameObject.Find("Controls"));
		// A slower second run must not lower the saved stars or replace the better time. 02.01
		// earns no star, yet the three prefs still hold 3, 1 and 0.04.
		Run("send LevelComplete Restart", "frames 3561", "enter ParkingSpot Player", "frames 1");
		Assert.Equal("02.01", Get<LevelCompleteManager>("LevelComplete").Timer.text);
		Assert.Equal(new[] { false, false, false }, Stars());
		Assert.Equal((3, 1, 0.04f), (PlayerPrefs.GetInt("StarLevel1"), PlayerPrefs.GetInt("Level2"), PlayerPrefs.GetFloat("Level 2")));
	}

	[Fact]
	public void Level25HasItsOwnBounds()
	{
		Open(26);
		// 03.15 earns two stars here, while 02.01 earned none on level 1, so each level judges
		// time against its own limits.
		Run("frames 5750", "enter ParkingSpot Player", "frames 1");
		Assert.Equal("03.15", Get<LevelCompleteManager>("LevelComplete").Timer.text);
		Assert.Equal(new[] { false, true, false }, Stars());
		Assert.Equal(2, PlayerPrefs.GetInt("StarLevel25"));
	}

	[Fact]
	public void SavedTimeKeepsTwoDigitSecondsSoTheFasterStays()
	{
		Open(2);
		ScoreCounter.minutes = 2;
		ScoreCounter.seconds = 7;
		// The expected 2.07 is 2 minutes and 07 seconds. The later 2:10 would read 2.10, which is
		// larger, so it must not overwrite the faster time.
		ScoreCounter.saveScore();
		ScoreCounter.seconds = 10;
		ScoreCounter.saveScore();
		Assert.Equal(2.07f, PlayerPrefs.GetFloat("Level 2"));
	}

	[Fact]
	public void NextLevelNeedsAStarAndTheScreenRestartsOrLeaves()
	{
		Open(3);
		Run("frames 3640", "enter ParkingSpot Player", "frames 2", "send LevelComplete NextLevel", "frames 1");
		GameObject next = Get<LevelCompleteManager>("LevelComplete").NextButton;
		// After a slow run, NextLevel leaves scene 3 loaded and shows the Next button instead.
		// Dismiss then hides it.
		Assert.Equal((3, true), (Application.loadedLevel, next.activeSelf));
		Run("send LevelComplete Dismiss");
		Assert.False(next.activeSelf);
		// A fast run after Restart earns a star, so NextLevel now loads scene 4.
		Run("send LevelComplete Restart", "frames 3", "enter ParkingSpot Player", "frames 2", "send LevelComplete NextLevel", "frames 1");
		Assert.Equal(4, Application.loadedLevel);
		Run("frames 3", "enter ParkingSpot Player", "frames 2", "send LevelComplete MainMenu", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SharingCapturesAndAsksForALoginOnlyOnIPhone()
	{
		Open(2);
		Run("frames 3", "enter ParkingSpot Player", "frames 2", "send LevelComplete ShareOnFacebook");
		LevelCompleteManager screen = Get<LevelCompleteManager>("LevelComplete");
		// Off the iPhone platform, neither the share command nor a direct screenshot save captures
		// anything or fills the album.
		screen.StartCoroutine(Sharing.SaveScreenshotToPhotoAlbum());
		Run("frames 1");
		Assert.Equal(0, Count("CaptureScreenshot"));
		Assert.Empty(NativeSharing.album);
		// On iPhone the composer gets the message with the timer text and screenshot.png. It then
		// answers with the not-available message, which brings up the login popup.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("send LevelComplete ShareOnFacebook", "frames 1");
		Assert.Contains("I parked it in 00.01! http://app.example/share screenshot.png", output.ToString());
		Assert.Contains("Popup [] Please login from facebook settings!", output.ToString());
		screen.StartCoroutine(Sharing.SaveScreenshotToPhotoAlbum());
		// Two saves started in the same frame write distinct numbered files, and both reach the
		// album.
		screen.StartCoroutine(Sharing.SaveScreenshotToPhotoAlbum());
		Run("frames 1");
		Assert.Equal(new[] { "screenshot_0.png", "screenshot_1.png" }, NativeSharing.album);
	}
}
