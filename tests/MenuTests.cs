/*
 * Exercises the main menu (scene 0) and the level select (scene 1) by sending button messages to
 * their objects. It then reads sprite names, enabled flags, PlayerPrefs, the loaded level and the
 * caught output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FreshStartHasSoundOnAndTheButtonTogglesIt()
	{
		Open(0);
		Run("frames 1");
		UISprite sound = Get<GUIManager>("GUI").SoundSprite;
		// A fresh launch starts with sound shown as on, and each press flips both the sprite and
		// the SOUND pref.
		Assert.Equal("TickHD", sound.spriteName);
		Run("send GUI OnSoundPress");
		Assert.Equal(("ExHD", 0), (sound.spriteName, PlayerPrefs.GetInt("SOUND")));
		Run("send GUI OnSoundPress");
		Assert.Equal(("TickHD", 1), (sound.spriteName, PlayerPrefs.GetInt("SOUND")));
	}

	[Fact]
	public void ControlChoiceIsStoredAndShown()
	{
		Open(0);
		Run("frames 1", "send GUI OnTilt");
		UISprite[] sprites = Get<GUIManager>("GUI").ControlSprites;
		// Controls 1 records the tilt choice. Sprites 0 and 1 swap their on and off images, and of
		// sprites 2 and 3 only the chosen mode's sprite is enabled.
		Assert.Equal((1, "steering_off", "tilt_on", false, true), (PlayerPrefs.GetInt("Controls"), sprites[0].spriteName, sprites[1].spriteName, sprites[2].enabled, sprites[3].enabled));
		Run("send GUI OnSteering");
		Assert.Equal((0, "sterring_on", "tilt_off", true, false), (PlayerPrefs.GetInt("Controls"), sprites[0].spriteName, sprites[1].spriteName, sprites[2].enabled, sprites[3].enabled));
	}

	[Fact]
	public void PanelsOpenAndCloseAndButtonsLeaveTheMenu()
	{
		Open(0);
		Run("frames 1", "send GUI OnSettings");
		// Opening settings also stores ShowTute as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTute"));
		Assert.NotNull(GameObject.Find("Settings"));
		Run("send GUI OnCross", "send GUI OnStore");
		Assert.Null(GameObject.Find("Settings"));
		Assert.NotNull(GameObject.Find("Store"));
		// Cancel closes the store and OnReview writes an OpenURL line. Play loads scene 1 after
		// one frame.
		Run("send GUI OnStoreCancle", "send GUI OnReview", "send GUI OnPlay");
		Assert.Null(GameObject.Find("Store"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.lorvetor.minicarparking", output.ToString());
		Run("frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackdropCameraCirclesTheCarWithMusicFollowingSound()
	{
		Open(0);
		Transform camera = GameObject.Find("Camera").transform;
		Vector3 start = camera.position;
		Run("frames 30");
		// After 30 frames the camera is at (1.04, 2, -5.91), the same distance from the origin as
		// at the start, so it moves on a circle round the origin.
		Assert.Equal("(1.04, 2, -5.91)", camera.position.ToString());
		Assert.Equal(start.magnitude, camera.position.magnitude, 4);
		AudioSource music = Get<AudioSource>("Camera");
		Assert.True(music.isPlaying);
		Run("send GUI OnSoundPress", "frames 1");
		// Turning sound off stops the music on the next frame.
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void AdManagerRegistersItsOwnIdAndAsksForAdsOnlyOnline()
	{
		Open(0);
		Application.internetReachability = NetworkReachability.NotReachable;
		Run("frames 1");
		// With no connection, no interstitial is asked for.
		Assert.Equal(0, Count("Interstitial"));
		Open(0);
		AdManager ads = Get<AdManager>("AdManager");
		// The ID and secret are set after the second Open but before the first frame, and the
		// registration line carries these values.
		ads.ChartboostID = "app-id";
		ads.ChartboostSecret = "app-signature";
		Run("frames 1");
		Assert.Contains("CreateWithAppId app-id app-signature", output.ToString());
		Assert.Equal(1, Count("showInterstitial Default"));
		// Escape on the menu sets the quitting flag within two frames.
		Run("key Escape", "frames 2");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void LevelButtonsShowLocksStarsAndNumbers()
	{
		Open(1);
		PlayerPrefs.SetInt("StarLevel1", 2);
		PlayerPrefs.SetInt("Level2", 1);
		// StarLevel1 2 and Level2 1 are set before the first frame. Button 0 then shows two stars,
		// button 1 is unlocked with no stars, and button 2 is locked.
		Run("frames 1");
		Assert.Equal(29, GameObject.Find("UIGrid").transform.Cast<Transform>().Count());
		(string, string) Button(int index)
		{
			// Buttons are found by their index as their name. Child 0 is the star or lock sprite
			// and child 1 is the number label.
			Transform[] parts = GameObject.Find(index.ToString()).transform.Cast<Transform>().ToArray();
			return (parts[0].GetComponent<UISprite>().spriteName, parts[1].GetComponent<UILabel>().text);
		}
		Assert.Equal(("stars2", "1"), Button(0));
		Assert.Equal(("stars0", "2"), Button(1));
		// A locked button shows no number.
		Assert.Equal(("lock", ""), Button(2));
		Run("send LevelSelection SelectLevel 2", "frames 1");
		// Selecting the locked index 2 stays on scene 1. Index 1, labelled 2, loads scene 3.
		Assert.Equal(1, Application.loadedLevel);
		Run("send LevelSelection SelectLevel 1", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void PagesMoveTheGridAndStopAtTheEnds()
	{
		Open(1);
		Run("frames 30");
		Transform grid = GameObject.Find("UIGrid").transform;
		UISprite[] pages = Get<LevelSelection>("LevelSelection").ScreenSprites;
		Run("send LevelSelection OnNext", "send LevelSelection OnNext", "send LevelSelection OnNext", "send LevelSelection OnNext");
		// Four Next presses put the grid at x -1471 with page marker 3 lit. One Previous moves it
		// 496 back, to -975.
		Assert.Equal((-1471f, false, true), (grid.localPosition.x, pages[2].enabled, pages[3].enabled));
		Run("send LevelSelection OnPrevious");
		Assert.Equal((-975f, true, false), (grid.localPosition.x, pages[2].enabled, pages[3].enabled));
		Run("send LevelSelection OnPrevious", "send LevelSelection OnPrevious", "send LevelSelection OnPrevious");
		// Three more Previous presses end at 133 with page marker 0 lit. OnHome then returns to
		// scene 0.
		Assert.Equal((133f, true, false), (grid.localPosition.x, pages[0].enabled, pages[1].enabled));
		Run("send LevelSelection OnHome", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}
}
