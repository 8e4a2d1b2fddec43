// Stand-in for the Unity engine (UnityEngine, 4.x API): the objects, components and life cycle that the game's scripts
// use, run frame by frame by a host through Engine. No rendering, physics, editor or scene files: the host builds
// the scenes in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object reads as false and equals null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || (a && ReferenceEquals(a, b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>
		/// Only components are destroyed, at once, and a GameObject passed in is ignored. Unity
		/// destroys a GameObject with its children, after the current frame's Update.
		/// </summary>
		public static void Destroy(Object o)
		{
			Component c = o as Component;
			if (!c)
				return;
			Behaviour b = c as Behaviour;
			if (b && b.onEnabled) {
				b.onEnabled = false;
				Engine.Call(b, "OnDisable");
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, onEnabled, started;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				if (value)
					Engine.Wake(this);
				else if (onEnabled) {
					onEnabled = false;
					Engine.Call(this, "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0f); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { b = this, method = method, at = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.b == this); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.b == this && i.method == method); }
		public bool IsInvoking(string method) { return Engine.invokes.Any(i => i.b == this && i.method == method); }

		// Runs to the first yield now, then on later frames: after a WaitForSeconds, or the next frame.
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { b = this, e = routine }); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !activeInHierarchy)
				Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		public Component AddComponent(string type) { return Add((Component)Activator.CreateInstance(Engine.TypeNamed(type))); }

		Component Add(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is Behaviour && activeInHierarchy)
				Engine.Wake((Behaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		// Active objects only, this one included.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children)
				Collect(child, found);
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		// Calls the method of that name on each script of an active object, with the value where it takes one.
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
					received |= !b.destroyed && Engine.Call(b, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub. Unity throws instead.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.All().Where(g => g.tag == tag).ToArray(); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		Quaternion _localRotation = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// A direct child by name, inactive ones too; "a/b" goes down a path.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if (t != null)
					t = t.children.FirstOrDefault(c => c.name == part);
			return t;
		}

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null)
					_parent.children.Remove(this);
				else
					Engine.roots.Remove(gameObject);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				else
					Engine.roots.Add(gameObject);
			}
		}

		// A rotation set is normalized; one of zero length is kept as it is, degenerate.
		public Quaternion localRotation {
			get { return _localRotation; }
			set {
				float n = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				_localRotation = n < 1e-6f ? value : new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
			}
		}

		public Quaternion rotation { get { return _parent == null ? localRotation : _parent.rotation * localRotation; } }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return _parent == null ? w : _parent.TransformPoint(w);
		}

		Vector3 InverseTransformPoint(Vector3 w)
		{
			if (_parent != null)
				w = _parent.InverseTransformPoint(w);
			Vector3 p = Quaternion.Inverse(localRotation) * (w - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		// The angle is in radians, as the engine's RotateAroundLocal takes it.
		public void RotateAroundLocal(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle * 57.29578f, axis); }
	}

	// The host's side of the engine: it builds scenes, runs frames and feeds input.
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour b; public string method; public float at, rate; }
		internal class Routine { public MonoBehaviour b; public IEnumerator e; public float at; public int frame; }

		public const float FrameTime = 1f / 30f;
		public static bool quit;
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<Action> posted = new List<Action>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static int frame;
		internal static string pendingLevel;

		public static GameObject[] Roots { get { return roots.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Builds a scene in place of the current one; its objects wake once the builder has returned.
		public static void LoadScene(Action build)
		{
			Clear();
			loading = true;
			build();
			loading = false;
			foreach (GameObject root in Roots)
				if (root.activeSelf)
					Activate(root);
		}

		public static void Frame()
		{
			frame++;
			// Every frame advances game time by a fixed 1/30 second, whatever the real time.
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			List<Action> now = posted;
			posted = new List<Action>();
			now.ForEach(a => a());
			Behaviour[] all = Live();
			foreach (Behaviour b in all)
				if (!b.started && IsLive(b)) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in all)
				if (b.started && IsLive(b))
					Call(b, "Update");
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToArray()) {
				if (i.rate > 0f)
					i.at += i.rate;
				else
					invokes.Remove(i);
				if (!i.b.destroyed)
					Call(i.b, i.method);
			}
			foreach (Routine r in routines.Where(r => r.at <= Time.time && r.frame < frame).ToArray()) {
				routines.Remove(r);
				if (!r.b.destroyed)
					Step(r);
			}
			foreach (Behaviour b in Live())
				if (b.started && IsLive(b))
					Call(b, "LateUpdate");
			Input.keys.Clear();
			if (pendingLevel != null) {
				Action build = scenes[pendingLevel];
				pendingLevel = null;
				LoadScene(build);
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += FrameTime)
				Frame();
		}

		// Sends a message to every active object, as the engine does with OnApplicationPause.
		public static void Broadcast(string message, object arg)
		{
			foreach (GameObject g in All().ToArray())
				g.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// A new start of the program: no objects, scenes, timers or time; PlayerPrefs stay.
		public static void Reset()
		{
			Clear();
			scenes.Clear();
			posted.Clear();
			pendingLevel = null;
			quit = false;
			Time.time = 0f;
			PlayGameServices.signedIn = false;
		}

		static void Clear()
		{
			foreach (GameObject root in Roots) {
				if (root.activeSelf)
					Deactivate(root);
				Kill(root.transform);
			}
			roots.Clear();
			invokes.RemoveAll(i => i.b.destroyed);
			routines.RemoveAll(r => r.b.destroyed);
		}

		static void Kill(Transform t)
		{
			t.gameObject.destroyed = true;
			t.gameObject.components.ForEach(c => c.destroyed = true);
			t.children.ForEach(Kill);
		}

		internal static void Post(Action action) { posted.Add(action); }

		internal static IEnumerable<GameObject> All()
		{
			Stack<Transform> open = new Stack<Transform>(roots.Select(g => g.transform).Reverse());
			while (open.Count > 0) {
				Transform t = open.Pop();
				if (!t.gameObject.activeInHierarchy)
					continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--)
					open.Push(t.children[i]);
			}
		}

		static Behaviour[] Live() { return All().SelectMany(g => g.components.OfType<Behaviour>()).ToArray(); }
		static bool IsLive(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Activate(GameObject go)
		{
			if (loading)
				return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
				if (go.activeInHierarchy)
					Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (loading || b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy) {
				b.onEnabled = true;
				Call(b, "OnEnable");
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
				if (b.onEnabled) {
					b.onEnabled = false;
					Call(b, "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				Deactivate(child.gameObject);
		}

		internal static void Step(Routine r)
		{
			if (!r.e.MoveNext())
				return;
			WaitForSeconds wait = r.e.Current as WaitForSeconds;
			// Only WaitForSeconds delays by time here; any other yielded value resumes on the next
			// frame. In Unity, a yielded Coroutine or WWW waits until it finishes.
			r.at = Time.time + (wait == null ? 0f : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}

		internal static Type TypeNamed(string name)
		{
			Type type;
			if (!types.TryGetValue(name, out type))
				types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			return type;
		}

		// Finds a method by name, private ones too, taking no argument or one; false where there is none.
		internal static bool Call(Component c, string name, object arg = null)
		{
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = m;
			}
			if (m == null)
				return false;
			try {
				// A message method that returns IEnumerator, such as a coroutine Start, never runs
				// its body here. Unity runs such a method as a coroutine.
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
