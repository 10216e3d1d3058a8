// Stand-in for the Unity engine, not the engine itself: objects, components, the frame loop,
// messages, coroutines, invokes and scene loads, kept in memory for a console host. Only the
// members that the game's scripts, its own classes and the example call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every object, message, invoke, coroutine and scene load in static memory and steps
	/// them in fixed frames of 0.02 s, where Unity's frame length varies.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		public virtual string name { get; set; }

		/// <summary>
		/// Destruction happens at once and removes the object from Engine.objects, unlike Unity,
		/// which finishes it after the current frame's updates. Only a GameObject can be passed
		/// here. A destroyed one also does not compare equal to null here, as it does in Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform) Destroy(child.gameObject);
			go.destroyed = true;
			go.transform.SetParent(null);
			Engine.objects.Remove(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).keep = true;
		}

		/// <summary>Clones a GameObject with its children and components, copying the scripts' fields but not the engine's state.</summary>
		public static Object Instantiate(Object original)
		{
			bool loading = Engine.loading;
			Engine.loading = true;
			GameObject source = (GameObject)original, copy = new GameObject(source.name, source.transform.GetType());
			copy.active = source.active;
			Copy(source.transform, copy.transform);
			foreach (Component c in source.components.Skip(1)) Copy(c, copy.AddComponent(c.GetType()));
			foreach (Transform child in source.transform) ((GameObject)Instantiate(child.gameObject)).transform.SetParent(copy.transform);
			Engine.loading = loading;
			if (!loading) Engine.AwakeAll();
			return copy;
		}

		/// <summary>
		/// Field values are copied as they stand, so a reference to an object inside the source
		/// hierarchy still points into the source. Unity points such references at the matching
		/// clones instead.
		/// </summary>
		static void Copy(Component from, Component to)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.Name != "children" && f.Name != "_parent") f.SetValue(to, f.GetValue(from));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, destroyed;
		public Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Type t = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
			transform = (Transform)Activator.CreateInstance(t);
			transform.gameObject = this;
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type c in components) if (c != t) AddComponent(c);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value && !Engine.loading) Engine.AwakeAll();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy) Engine.AwakeAll();
			return c;
		}

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (Component c in components.ToArray()) received |= Engine.Call(c, method, args);
			if (!received && options == SendMessageOptions.RequireReceiver) Console.WriteLine("SendMessage " + method + " has no receiver on " + name);
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		class Routine { public IEnumerator body; public float resumeAt; public int frame; }
		class Pending { public string method; public float at, repeat; }
		List<Routine> routines = new List<Routine>();
		List<Pending> invokes = new List<Pending>();

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			invokes.Add(new Pending { method = method, at = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke(string method) { invokes.RemoveAll(p => p.method == method); }

		public Coroutine StartCoroutine(string method, object value = null)
		{
			MethodInfo m = Engine.Method(GetType(), method);
			return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? new object[0] : new[] { value }));
		}

		/// <summary>Runs the body to its first yield now; `yield return null` resumes next frame, WaitForSeconds on scaled time.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = Time.frameCount;
		}

		internal void Tick()
		{
			foreach (Pending p in invokes.ToArray())
			{
				if (Time.time + 1e-4f < p.at || !invokes.Contains(p)) continue;
				if (p.repeat > 0) p.at += p.repeat; else invokes.Remove(p);
				Engine.Call(this, p.method, new object[0]);
			}
			foreach (Routine r in routines.ToArray())
				if (r.frame < Time.frameCount && Time.time + 1e-4f >= r.resumeAt && routines.Contains(r))
					Engine.Try(() => Step(r), this, "coroutine");
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1, unscaledDeltaTime;
		public static int frameCount;
		/// <summary>
		/// Same as deltaTime, unlike Unity's smoothed value.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// Only prints the address; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// <summary>
	/// The stand-in's host side: the example registers its scene builder, loads scene 0 and runs frames
	/// of 0.02 s. Each frame: Start, FixedUpdate and physics, Update, invokes and coroutines, LateUpdate,
	/// OnPostRender on cameras, OnGUI, then a pending scene load.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Makes scene n's objects and returns the scene's name.</summary>
		public static Func<int, string> buildScene;
		internal static bool loading;
		internal static int pendingLevel = -1;
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static void Reset()
		{
			objects.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
			pendingLevel = -1;
		}

		public static void LoadLevel(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) if (!Root(go).keep && !go.destroyed) Object.Destroy(go);
			Application.loadedLevel = index;
			loading = true;
			string scene = buildScene(index);
			loading = false;
			Console.WriteLine("Loaded scene " + index + " (" + scene + ")");
			AwakeAll();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			MonoBehaviour[] live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.enabled) { b.started = true; Call(b, "Start", new object[0]); }
			// FixedUpdate runs once per frame with that frame's deltaTime, unlike Unity, which
			// runs it zero or more times per frame on its fixed timestep.
			if (Time.timeScale > 0) { Broadcast(live, "FixedUpdate"); Physics.Step(Time.deltaTime); }
			Broadcast(live, "Update");
			foreach (MonoBehaviour b in live) if (b.gameObject.activeInHierarchy) b.Tick();
			Broadcast(live, "LateUpdate");
			GL.vertices.Clear();
			GUI.labels.Clear();
			foreach (MonoBehaviour b in live) if (b.enabled && b.GetComponent<Camera>() != null) Call(b, "OnPostRender", new object[0]);
			Broadcast(live, "OnGUI");
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		internal static void AwakeAll()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", new object[0]); }
		}

		static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

		static MonoBehaviour[] Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Broadcast(MonoBehaviour[] live, string message)
		{
			foreach (MonoBehaviour b in live) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, message, new object[0]);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[key] = m;
		}

		/// <summary>Calls a message on one component when its class defines it; numbers are converted to the parameter's type.</summary>
		internal static bool Call(Component c, string message, object[] args)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m == null || c.gameObject.destroyed) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != args.Length) return ps.Length == 0 ? Call(c, message, new object[0]) : false;
			object[] values = args.Select((a, i) => a is IConvertible && !(a is string) ? Convert.ChangeType(a, ps[i].ParameterType) : a).ToArray();
			Try(() => m.Invoke(c, values), c, message);
			return true;
		}

		/// <summary>As the engine does, an exception in a script is printed and the frame goes on.</summary>
		internal static void Try(Action action, Component c, string message)
		{
			try { action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(inner.GetType().Name + " in " + c.GetType().Name + "." + message + ": " + inner.Message);
			}
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory and only as ints, unlike Unity, which saves them to disk and also stores
		/// floats and strings.
		/// </summary>
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum KeyCode { Space, Q, W, E, A, S, D, Mouse0 }

	/// <summary>A key the host presses is down for one frame, the next.</summary>
	public static class Input
	{
		static HashSet<string> pressed = new HashSet<string>(StringComparer.OrdinalIgnoreCase), down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public static void Press(string key) { pressed.Add(key); }
		internal static void BeginFrame() { down = pressed; pressed = new HashSet<string>(StringComparer.OrdinalIgnoreCase); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		/// <summary>
		/// True on the frame a name is pressed, unlike Unity, which reports the frame a virtual
		/// button is released.
		/// </summary>
		public static bool GetButtonUp(string name) { return down.Contains(name); }
	}
}
