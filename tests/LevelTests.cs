/*
 * Checks what a level shows and does while it runs: the clock, lives lost to hits, the camera
 * modes, the pause menu and the weather. Each check is driven by script lines and read from
 * objects found by name.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void ClockShowsMinutesAndTwoDigitSeconds()
	{
		Open(2);
		Run("frames 140");
		UILabel timer = Get<UILabel>("Timer");
		// 140 frames show 00.05, and 1765 more roll the minutes over to 01.05, with the seconds
		// kept at two digits.
		Assert.Equal("00.05", timer.text);
		Run("frames 1765");
		Assert.Equal("01.05", timer.text);
	}

	[Fact]
	public void DamageHitsCostALifeACrashAndTheThirdReloadsTheLevel()
	{
		Open(2);
		Run("frames 1", "hit Player Wall", "frames 1");
		// After the Wall hit the test expects Lifes at 3 and the Life3 icon gone.
		Assert.Equal(3, HealthScript.Lifes);
		Assert.Null(GameObject.Find("Life3"));
		// Two Damage hits in one frame cost only one life.
		Run("hit Player Damage", "hit Player Damage", "frames 1");
		Assert.Equal(2, HealthScript.Lifes);
		Assert.Null(GameObject.Find("Life2"));
		Assert.NotNull(GameObject.Find("Life1"));
		// The last two hits, spaced out by frames, end the lives. "Loaded scene 2 " has a trailing
		// space so it counts scene 2 loads and not scenes 20 to 29; a count of 2 means the opening
		// load plus one reload.
		Run("frames 15", "hit Player Damage", "frames 16", "hit Player Damage", "frames 13");
		Assert.Equal(2, Count("Loaded scene 2 "));
	}

	[Fact]
	public void CameraActionStepsOrbitChaseOverheadAndAKeyPressStepsOnce()
	{
		Open(3);
		Run("frames 1", "send Hud CameraAction", "frames 1");
		CarSmoothFollow chase = Get<CarSmoothFollow>("Camera");
		Transform camera = chase.transform, car = GameObject.Find("Player").transform;
		// One CameraAction turns on the chase camera with distance 9 and height 4 and turns the
		// orbit camera off.
		Assert.Equal((9f, 4f, true, false), (chase.distance, chase.height, chase.enabled, Get<OrbitCamera>("Camera").enabled));
		car.position = new Vector3(5, 0, 0);
		Run("frames 1");
		// With the car at (5, 0, 0), the camera sits 4 above and 9 behind it. Its forward (0,
		// -0.41, 0.91) is (0, -4, 9) divided by its length √97, so it points at the car.
		Assert.Equal("(5, 4, -9)", camera.position.ToString());
		Assert.Equal("(0, -0.41, 0.91)", camera.forward.ToString());
		// Holding A across three frames steps the mode only once, to 2 with distance 10 and height
		// 30.
		Input.SetKey(KeyCode.A, true);
		Run("frames 3");
		Assert.Equal((2, 10f, 30f), (InGame.CameraMode, chase.distance, chase.height));
		Run("send Hud CameraAction");
		Assert.Equal((0, false, true), (InGame.CameraMode, chase.enabled, Get<OrbitCamera>("Camera").enabled));
	}

	[Fact]
	public void OrbitViewTurnsAroundTheCarWhenDragged()
	{
		Open(2);
		Transform camera = GameObject.Find("Camera").transform;
		Run("frames 1", "mouse 0 0 0", "frames 1", "mouse 0 200 0", "frames 1");
		// A 200-pixel drag puts the camera 45 degrees round, 10 from the centre in the ground
		// plane. Its forward is (7.07, -4, 7.07) divided by its length √116, so it still faces the
		// origin.
		Assert.Equal("(-7.07, 4, -7.07)", camera.position.ToString());
		Assert.Equal("(0.66, -0.37, 0.66)", camera.forward.ToString());
	}

	[Fact]
	public void PauseStopsTimeAndItsMenuResumesRestartsOrLeaves()
	{
		Open(2);
		Application.internetReachability = NetworkReachability.NotReachable;
		Run("frames 1", "send Hud PauseAction", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("Pause"));
		Assert.Null(GameObject.Find("Controls"));
		// Offline, pausing shows no advertisement; online, the pause after the restart shows it
		// once.
		Assert.Equal(0, Count("Advertisement"));
		Run("send Pause Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Pause"));
		Assert.NotNull(GameObject.Find("Controls"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Run("send Hud PauseAction", "send Pause Restart", "frames 2", "send Hud PauseAction", "frames 1");
		Assert.Equal(2, Count("Loaded scene 2 "));
		Assert.Equal(1, Count("Advertisement.Show"));
		// MainMenu from the pause menu loads scene 1 and puts the time scale back to 1.
		Run("send Pause MainMenu", "frames 1");
		Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void RainyLevelsStartWithRainAndTheWeatherButtonStaysHidden()
	{
		Open(11);
		Run("frames 1");
		Assert.NotNull(GameObject.Find("Weather"));
		Assert.Null(GameObject.Find("WeatherButton"));
		Open(2);
		// The scene 2 check comes straight after Open, with no frame run.
		Assert.Null(GameObject.Find("Weather"));
	}
}
