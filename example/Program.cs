/*
 * Drives the game from standard input: Main fixes the culture, builds scene 0 and then runs one
 * command a line until input ends or a script calls Application.Quit. Execute splits each line on
 * spaces and turns its first word into frames, input changes or messages to named active objects,
 * while show prints state. Input set by a command stays as set, except key, which Frame releases
 * after one frame. A failing command prints its exception's message and the loop goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part of a phone: it loads the scenes, runs frames of 1/30 s when told and hands the
/// player's input to the scripts, one command a line from standard input (see README).
/// </summary>
public static class Program
{
	/// <summary>
	/// Keys pressed by the key command since the last frame; a key given twice is listed twice,
	/// which is harmless on release.
	/// </summary>
	static List<KeyCode> tapped = new List<KeyCode>();

	public static void Main()
	{
		// With the invariant culture every parse and print uses '.' for decimals, whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Open(0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	// Registers the scenes and loads the given one.
	public static void Open(int scene)
	{
		Scenes.Register();
		// LoadLevel only queues the scene; LoadPending builds it now, so objects exist before the
		// first command runs.
		Application.LoadLevel(scene);
		SceneManager.LoadPending();
	}

	public static void Execute(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
		case "frames":
			// A missing or non-numeric count throws, and the loop ends early once a script has
			// quit.
			for (int i = 0; i < int.Parse(w[1]) && !Application.quitting; i++) Frame();
			break;
		case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null); break;
		case "drag": Find(w[1]).SendMessage("OnDrag", new Vector2(Number(w[2]), Number(w[3]))); break;
		case "key":
			// The word must match a KeyCode name exactly; anything else throws.
			KeyCode key = Enum.Parse<KeyCode>(w[1]);
			Input.SetKey(key, true);
			tapped.Add(key);
			break;
		case "axis": Input.SetAxis(w[1], Number(w[2])); break;
		case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
		case "mouse":
			Input.SetMouseButton(int.Parse(w[1]), true);
			Input.mousePosition = new Vector3(Number(w[2]), Number(w[3]), 0);
			break;
		case "mouseup": Input.SetMouseButton(int.Parse(w[1]), false); break;
		case "hit":
			// The collided-with object is made for this message alone, with name and tag both set
			// to the word given.
			GameObject other = new GameObject(w[2]) { tag = w[2] };
			other.SetActive(false);
			Find(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = other });
			break;
		// For example, enter ParkingSpot Player hands the parking spot the Player's collider,
		// which is the name LoadNextLevel checks for.
		case "enter": Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).collider); break;
		case "show":
			if (w.Length > 1) Show(Find(w[1]));
			else Show();
			break;
		default: Console.WriteLine("unknown command: " + w[0]); break;
		}
	}

	// A tapped key is held for one frame and released before the next.
	static void Frame()
	{
		PlayerLoop.Frame(1f / 30f);
		// The key was held for the frame just run; releasing it here makes GetKeyUp true in the
		// next one.
		foreach (KeyCode key in tapped) Input.SetKey(key, false);
		tapped.Clear();
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// The name of an active object, true or false, or a number.
	static object Argument(string text)
	{
		// An object's name wins over true, false or a number; text that is none of these makes
		// float.Parse throw.
		GameObject go = GameObject.Find(text);
		if (go != null) return go;
		if (bool.TryParse(text, out bool flag)) return flag;
		return Number(text);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.##") + ", timeScale " + Time.timeScale);
		// stored is sorted, so preferences print in key order.
		foreach (KeyValuePair<string, object> pref in PlayerPrefs.stored)
			Console.WriteLine("  " + pref.Key + " = " + pref.Value);
		Console.WriteLine("  active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<GameObject>().Select(go => go.name)));
	}

	static void Show(GameObject go)
	{
		foreach (Component component in go.GetComponents<Component>())
		{
			Console.WriteLine(component.GetType().Name);
			if (component is Behaviour behaviour) Console.WriteLine("  enabled = " + behaviour.enabled);
			// DeclaredOnly leaves out inherited members, so enabled comes only from the line
			// above; indexed properties are skipped because reading them needs arguments.
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				if (member is FieldInfo field) Console.WriteLine("  " + field.Name + " = " + Text(field.GetValue(component)));
				else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
					Console.WriteLine("  " + property.Name + " = " + Text(property.GetValue(component)));
			}
		}
	}

	static string Text(object value)
	{
		// Arrays and lists print element by element, nested ones too: gear ratios 3, 2, 1 print as
		// [3, 2, 1].
		if (value is IList list) return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
