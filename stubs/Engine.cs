// Stand-in for the engine's services (UnityEngine): Time, Input, PlayerPrefs (in memory),
// Application, Debug, Resources, and the scene loading of UnityEngine.SceneManagement.
// The host sets what a phone would deliver: input, platform, network reachability.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, Escape }
	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1f;

		internal static void Advance(float frameTime)
		{
			deltaTime = frameTime * timeScale;
			time += deltaTime;
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static bool[] buttons = new bool[3], lastButtons = new bool[3];
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration, mousePosition;
		public static bool multiTouchEnabled;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !lastButtons[button]; }

		// Host: what the player holds from now on.
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool held) { buttons[button] = held; }

		internal static void EndFrame()
		{
			lastKeys = new HashSet<KeyCode>(keys);
			lastButtons = (bool[])buttons.Clone();
		}
	}

	public static class PlayerPrefs
	{
		// Host: every stored key with its int or float.
		public static SortedDictionary<string, object> stored = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return stored.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return stored.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { stored[key] = value; }
		public static void SetFloat(string key, float value) { stored[key] = value; }
		public static bool HasKey(string key) { return stored.ContainsKey(key); }
		public static void DeleteKey(string key) { stored.Remove(key); }
		public static void Save() { }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel;
		// Host: set once Quit is called.
		public static bool quitting;

		public static void LoadLevel(int index) { SceneManagement.SceneManager.pending.Add((index, false)); }
		public static void LoadLevelAdditive(string name) { SceneManagement.SceneManager.pending.Add((SceneManagement.SceneManager.names.IndexOf(name), true)); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { quitting = true; Debug.Log("Application.Quit"); }
		// The screenshot files written so far; each is written at the end of the frame that asked for it.
		public static HashSet<string> screenshots = new HashSet<string>();
		static List<string> capturing = new List<string>();

		public static void CaptureScreenshot(string filename) { Debug.Log("Application.CaptureScreenshot " + filename); capturing.Add(filename); }

		internal static void WriteScreenshots()
		{
			screenshots.UnionWith(capturing);
			capturing.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Texture2D : Object
	{
	}

	public static class Resources
	{
		// A Texture2D named after each file under Resources/<path>, where that folder exists.
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine("Resources", path);
			if (!Directory.Exists(folder)) return new Object[0];
			return Directory.GetFiles(folder).Select(f => new Texture2D { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Host: registers each scene's builder under its index and name. Scenes are built in code.
	public static class SceneManager
	{
		internal static List<string> names = new List<string>();
		static List<Action> builders = new List<Action>();
		internal static List<(int index, bool additive)> pending = new List<(int, bool)>();

		public static void Register(int index, string name, Action build)
		{
			while (names.Count <= index) { names.Add(null); builders.Add(null); }
			names[index] = name;
			builders[index] = build;
		}

		// Loads what was asked for; the player loop calls it at the end of each frame.
		public static void LoadPending()
		{
			while (pending.Count > 0)
			{
				(int index, bool additive) = pending[0];
				pending.RemoveAt(0);
				if (!additive)
				{
					foreach (GameObject go in GameObject.scene.ToArray())
						if (go.transform.parent == null && go.activeSelf) go.Wake(false);
					foreach (GameObject go in GameObject.scene) go.inScene = false;
					GameObject.scene.Clear();
					Application.loadedLevel = index;
				}
				Debug.Log("Loaded scene " + index + " " + names[index] + (additive ? " (additive)" : ""));
				int first = GameObject.scene.Count;
				GameObject.building++;
				builders[index]();
				GameObject.building--;
				GameObject.Activate(GameObject.scene.Skip(first));
			}
		}
	}
}
