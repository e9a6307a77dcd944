// Stand-in for the engine's objects (UnityEngine): GameObject, Component, Behaviour, Transform.
// Objects live in one scene list; messages go to MonoBehaviours in Unity's order (see MonoBehaviour.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = GameObject.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return GameObject.Copy(original as GameObject) as T;
		}

		// The active objects of the loaded scenes and their components.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		// Every object of the loaded scenes, in the order made; a prefab is kept out of it.
		internal static List<GameObject> scene = new List<GameObject>();
		// While above 0 (a scene or a copy being built), Awake and OnEnable wait for Activate.
		internal static int building;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			inScene = true;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && building == 0 && inScene && activeInHierarchy)
				behaviour.Wake(true);
			return component;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			if (!value && activeInHierarchy) Wake(false);
			activeSelf = value;
			if (value && activeInHierarchy) Wake(true);
		}

		// Calls the method on every MonoBehaviour of this object, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= behaviour.Call(methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		// Host: keeps this object and its children out of the scene, as a prefab asset is.
		public GameObject AsPrefab()
		{
			inScene = false;
			scene.Remove(this);
			foreach (Transform child in transform) child.gameObject.AsPrefab();
			return this;
		}

		// Awake and OnEnable (on) or OnDisable (off) for this object and its active children.
		internal void Wake(bool on)
		{
			if (!inScene || building > 0) return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				behaviour.Wake(on);
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf) child.gameObject.Wake(on);
		}

		// Wakes the top objects of what was just built, and through them their children.
		internal static void Activate(IEnumerable<GameObject> made)
		{
			foreach (GameObject go in made.ToArray())
				if (go.transform.parent == null && go.activeSelf) go.Wake(true);
		}

		// A deep copy with its components and children, awake as Instantiate leaves it.
		internal static GameObject Copy(GameObject original)
		{
			building++;
			GameObject copy = CopyTree(original, null);
			building--;
			Activate(new[] { copy });
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				copy.components.Add(component.CopyFor(copy));
			foreach (Transform child in original.transform)
				CopyTree(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public override string ToString() { return gameObject.name + " (" + GetType().Name + ")"; }

		internal virtual Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
					behaviour.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	// Positions and rotations are kept local to the parent; world values are worked out from them.
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Unlike Unity, setting the parent keeps the local position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.rotation * localPosition + parent.position; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		// Turns the position about the point and the rotation with it, by angle degrees.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
