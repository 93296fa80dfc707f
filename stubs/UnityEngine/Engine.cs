// Stand-in for the Unity engine (not Unity's code): the object tree, components, their lifecycle,
// coroutines on a frame clock and scene loads, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be copied here, since any other Object fails the cast, and the
			// copy is always activated; Unity also clones components and keeps the original's
			// inactive state.
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Destroys at once and ignores anything but a GameObject, whereas Unity defers destruction
		/// to the end of the frame and can also remove single components.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject g = o as GameObject;
			if (!g) return;
			foreach (Transform t in g.transform.children.ToArray()) Destroy(t.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			Engine.objects.Remove(g);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform, where Unity gives objects outside the UI a plain
			// Transform.
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			// Only Awake is run here; Unity also calls OnEnable and OnDisable when activation
			// changes.
			if (value) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>
		/// Matches the exact name only, unlike Unity, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		internal Component Copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored: the world position is just the sum of the
			// local offsets.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	internal static class Engine
	{
		internal const float FrameLength = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Action> scenes = Scenes.Table();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string pending, loading, current;
		internal static double time;
		internal static int frame;
		internal static bool quit;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int since; }
		static List<Routine> routines = new List<Routine>();

		internal static void Print(string line) { Console.WriteLine(line); }

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject g = new GameObject(original.name);
			g.tag = original.tag;
			g.active = original.active;
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) g.components.Add(c.Copy(g));
			foreach (Transform child in original.transform.children) Copy(child.gameObject, g.transform);
			return g;
		}

		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		static bool Alive(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Frame()
		{
			frame++;
			loading = pending;
			pending = null;
			Time.deltaTime = FrameLength * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.started && Alive(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.since < frame && time >= r.at) Step(r);
			foreach (MonoBehaviour b in Live()) Call(b, "OnGUI");
			keys.Clear();
			if (loading != null) Load(loading);
		}

		static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.kept) Object.Destroy(g);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			if (!scenes.ContainsKey(name)) { Print("[scene] no scene named " + name); return; }
			current = name;
			Print("[scene] " + name);
			scenes[name]();
			foreach (GameObject g in objects.ToArray()) Wake(g);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (r.owner.gameObject.destroyed || !r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.at = time + (w == null ? 0 : w.seconds) - 1e-6;
			r.since = frame;
		}

		internal static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A handler declared without the parameter is skipped, whereas Unity still calls
			// collision handlers written without one.
			if (m == null || m.GetParameters().Length != args.Length) return;
			try
			{
				IEnumerator e = m.Invoke(b, args) as IEnumerator;
				if (e != null) Run(b, e);
			}
			catch (TargetInvocationException x)
			{
				Print("[error] " + b.GetType().Name + "." + message + ": " + x.InnerException);
			}
		}

		internal static void Send(GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, arg);
		}

		internal static void Contact(GameObject a, GameObject b, string message)
		{
			Send(a, message, b.GetComponent<Collider>());
			Send(b, message, a.GetComponent<Collider>());
		}

		internal static void Wait(double seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--) Frame();
		}
	}
}
