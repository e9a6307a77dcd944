// Stand-in for the engine's script base (UnityEngine.MonoBehaviour), its coroutines and the
// player loop that the host drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public string name;
			public object wait;
			public float until;
			public int frame;
		}

		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal bool awoken, started;
		List<Routine> routines = new List<Routine>();

		internal override Component CopyFor(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}

		// Runs the named method if this script has it, with the value when it takes one.
		internal bool Call(string name, object value = null)
		{
			if (!methods.TryGetValue((GetType(), name), out MethodInfo[] found))
				methods[(GetType(), name)] = found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal void Wake(bool on)
		{
			if (on)
			{
				if (!awoken) { awoken = true; Call("Awake"); }
				if (enabled) Call("OnEnable");
			}
			else
			{
				if (enabled) Call("OnDisable");
				routines.Clear();
			}
		}

		public void StartCoroutine(IEnumerator routine) { Begin(routine, null); }

		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Begin((IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.name == methodName);
		}

		// Runs to the first yield at once.
		void Begin(IEnumerator body, string name)
		{
			Routine routine = new Routine { body = body, name = name };
			routines.Add(routine);
			Step(routine);
		}

		void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
			routine.wait = routine.body.Current;
			routine.frame = PlayerLoop.frameCount;
			if (routine.wait is WaitForSeconds seconds) routine.until = Time.time + seconds.seconds;
		}

		// Resumes the routines whose wait is over: yield null and WaitForSeconds after Update,
		// WaitForEndOfFrame at the end of the frame.
		internal void Resume(bool endOfFrame)
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (!routines.Contains(routine)) continue;
				bool due = endOfFrame ? routine.wait is WaitForEndOfFrame
					: routine.wait is WaitForSeconds ? Time.time >= routine.until
					: !(routine.wait is WaitForEndOfFrame) && routine.frame < PlayerLoop.frameCount;
				if (due) Step(routine);
			}
		}
	}

	// What the engine does each frame; the host calls Frame.
	public static class PlayerLoop
	{
		internal static int frameCount;

		public static void Frame(float deltaTime)
		{
			// What the last frame, or the host after it, asked to capture is written as that frame ends.
			Application.WriteScreenshots();
			frameCount++;
			Time.Advance(deltaTime);
			Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
			if (Time.timeScale > 0) Each(b => b.Call("FixedUpdate"));
			Each(b => b.Call("Update"));
			Each(b => b.Resume(false));
			Each(b => b.Call("LateUpdate"));
			Each(b => b.Resume(true));
			SceneManagement.SceneManager.LoadPending();
			Input.EndFrame();
		}

		// For every enabled script on an active object of the scene, as it stands at each call.
		static void Each(Action<MonoBehaviour> message)
		{
			foreach (GameObject go in GameObject.scene.ToArray())
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
					if (go.inScene && behaviour.enabled && go.activeInHierarchy)
						message(behaviour);
		}
	}
}
