/*
 * Builds each scene in code and registers the builders by index, so that SceneManager.LoadPending
 * can run the right one when a scene is loaded. Every builder creates its objects through Make,
 * gives them components and assigns the fields that the scripts read. Several scripts find objects
 * by name, so names such as Player, Steering and ParkingSpot have to stay as they are. Objects
 * made inactive here, like the pause and completion screens, start hidden until a script shows
 * them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's scenes, built in code as the editor would lay them out, with the fields that the
/// inspector would wire: 0 the main menu, 1 the level selection, 2 to 30 the levels 1 to 29, and
/// the Hud that each level's car loads on top.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Indexes run from 0 to 31 with no gaps; level n sits at index n + 1, so Level7 is index
		// 8, and all 29 levels share one builder.
		SceneManager.Register(0, "MainMenu", MainMenu);
		SceneManager.Register(1, "LevelSelection", LevelSelection);
		for (int level = 1; level <= 29; level++)
			SceneManager.Register(level + 1, "Level" + level, Level);
		// The Hud comes after the levels and is loaded additively by name, which SceneManager
		// resolves to index 31.
		SceneManager.Register(31, "Hud", Hud);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before SetActive, so an inactive parent hides its children too.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static UISprite Sprite(string name, GameObject parent, string spriteName = null)
	{
		UISprite sprite = Make(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<UILabel>();
	}

	static GameObject MainCamera(Vector3 position)
	{
		GameObject camera = Make("Camera");
		// Camera.main looks for an active object with this tag and a Camera, and OrbitCamera
		// relies on it.
		camera.tag = "MainCamera";
		camera.transform.position = position;
		camera.AddComponent<Camera>();
		return camera;
	}

	static void MainMenu()
	{
		GameObject car = Make("Car");
		GameObject camera = MainCamera(new Vector3(0, 2, -6));
		camera.AddComponent<AudioSource>();
		camera.AddComponent<CameraClass>().target = car;

		GameObject gui = Make("GUI");
		GUIManager menu = gui.AddComponent<GUIManager>();
		menu.SettingObject = Make("Settings", gui);
		menu.StoreObject = Make("Store", gui);
		menu.SoundSprite = Sprite("Sound", menu.SettingObject);
		// The sprites are stored in the same order as these names.
		menu.ControlSprites = new[] { "SteeringButton", "TiltButton", "SteeringMark", "TiltMark" }
			.Select(name => Sprite(name, menu.SettingObject)).ToArray();
		Make("AdManager").AddComponent<AdManager>();
	}

	static void LevelSelection()
	{
		MainCamera(new Vector3(0, 0, -10));
		GameObject menu = Make("LevelSelection");
		menu.AddComponent<AudioSource>();
		LevelSelection selection = menu.AddComponent<LevelSelection>();
		selection.ScreenSprites = Enumerable.Range(0, 4).Select(i => Sprite("Page" + i, menu)).ToArray();
		selection.stars = Enumerable.Range(0, 4).Select(i => Sprite("Stars" + i, menu, "stars" + i)).ToArray();
		selection.LockSprite = Sprite("Lock", menu, "lock");
		selection.Grid = Make("UIGrid", menu);

		// The level button prefab: one child with a collider, holding its background and label.
		GameObject button = Make("LevelButton");
		GameObject item = Make("Item", button);
		// bounds is a field of a class, so the size is written into the collider itself, not into
		// a copy.
		item.AddComponent<Collider>().bounds.size = new Vector3(0.5f, 0.3f, 0);
		Sprite("Background", item);
		Label("Label", item);
		selection.button = button.AsPrefab();
	}

	static void Level()
	{
		// CarSmoothFollow and OrbitCamera find the car by this name, and LoadNextLevel checks it
		// on entry.
		GameObject car = Make("Player");
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<AudioSource>();
		CarControlScript control = car.AddComponent<CarControlScript>();
		control.EnableTouch = true;
		// Three gears, with ratios 3, 2 and 1.
		control.vehilcleGearsRatio = new[] { 3f, 2f, 1f };
		WheelCollider[] wheels = new[] { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" }
			.Select(name => Make(name, car).AddComponent<WheelCollider>()).ToArray();
		// The wheels keep the order of the names above: front left, front right, rear left, rear
		// right.
		control.FrontLeftWheel = wheels[0];
		control.FrontRightWheel = wheels[1];
		control.RearLeftWheel = wheels[2];
		control.RearRightWheel = wheels[3];
		car.AddComponent<HealthScript>();

		// With the car at the origin, OrbitCamera's offset becomes (0, 4, -10), the same point
		// CarSmoothFollow picks with its default distance of 10 and height of 4 while the car
		// faces +z.
		GameObject camera = MainCamera(new Vector3(0, 4, -10));
		camera.AddComponent<CarSmoothFollow>();
		camera.AddComponent<OrbitCamera>();
		Make("Weather");
		// A root object named Steering, so a drag Steering command reaches its OnDrag.
		Sprite("Steering", null).gameObject.AddComponent<Steering>();
		GameObject spot = Make("ParkingSpot");
		// The spot sits 20 units ahead of the car; reaching it takes an enter command from the
		// host, since nothing here moves objects into triggers.
		spot.transform.position = new Vector3(0, 0, 20);
		spot.AddComponent<Collider>();
		spot.AddComponent<LoadNextLevel>();
	}

	static void Hud()
	{
		GameObject hud = Make("Hud");
		InGame game = hud.AddComponent<InGame>();
		hud.AddComponent<ScoreCounter>();
		GameObject controls = Make("Controls", hud);
		game.Accelarator = Sprite("Accelerator", Make("AcceleratorPedal", controls));
		game.ReversePadel = Sprite("Reverse", Make("ReversePedal", controls));
		game.brakePadal = Sprite("Brake", Make("BrakePedal", controls));
		game.Timer = Label("Timer", hud);
		// Five life markers, Life0 to Life4, all active at first.
		game.lifes = Enumerable.Range(0, 5).Select(i => Make("Life" + i, hud)).ToArray();
		game.LifeParticle = Make("LifeParticle").AsPrefab();
		game.PauseButton = Make("PauseButton", hud);
		game.WeatherButton = Make("WeatherButton", hud, false);

		GameObject pause = Make("Pause", hud, false);
		pause.AddComponent<PauseManager>();
		GameObject complete = Make("LevelComplete", hud, false);
		game.Levelcomplete = complete.AddComponent<LevelCompleteManager>();
		game.Levelcomplete.Timer = Label("CompleteTimer", complete);
		game.Levelcomplete.StarSprite = Enumerable.Range(0, 4).Select(i => Make("Stars" + i, complete).AddComponent<UIPanel>()).ToArray();
		game.Levelcomplete.NextButton = Make("NextButton", complete);
		// The four screens are listed in this order: pause, completion, tutorial, review; all four
		// start inactive.
		game.Screens = new[] { pause, complete, Make("Tutorial", hud, false), Make("Review", hud, false) };

		game.QuickRepairObject = Make("QuickRepair", hud);
		// DeathTimer and QuickRepairLabel are children of QuickRepair, so turning it off hides
		// both.
		game.DeathTimer = Label("DeathTimer", game.QuickRepairObject);
		game.QuickRepairLabel = Label("QuickRepairLabel", game.QuickRepairObject);
		Make("ShareOptions", hud).AddComponent<ShareOption>();
	}
}
