// Stand-in for the Unity player itself: the frame loop (Awake, Start, Update, coroutines,
// Invoke, rigidbody motion), scene loading through builders the host registers, assets for
// Resources.Load, and the per-frame Time and Input. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string name, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(GameObject target, Collider col, float until)> contacts = new List<(GameObject, Collider, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> assetMakers = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int makingAsset;
		static int building;
		static AsyncOperation pendingLoad;

		/// <summary>What scripts print and the exceptions they throw.</summary>
		public static Action<string> Log = Console.WriteLine;
		/// <summary>Scene loads, PlayerPrefs writes and label changes (null: not traced).</summary>
		public static Action<string> Trace;
		public static readonly List<Exception> Errors = new List<Exception>();
		public static int frame { get; private set; }
		public static bool quit { get; internal set; }
		public static string scene { get; private set; }

		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void RegisterAsset(string path, Func<Object> make) => assetMakers[path] = make;

		/// <summary>Builds a prefab: objects made inside are assets, outside every scene.</summary>
		public static T Asset<T>(Func<T> make) where T : Object
		{
			makingAsset++;
			try { return make(); }
			finally { makingAsset--; }
		}

		internal static Object Load(string path)
		{
			if (!assets.TryGetValue(path, out Object o))
			{
				assets[path] = o = Asset(() => assetMakers.TryGetValue(path, out var make) ? make() : new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
			}
			return o;
		}

		/// <summary>Forgets every object, routine, asset and clock reading (a new start).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); routines.Clear(); invokes.Clear(); contacts.Clear(); assets.Clear(); Errors.Clear();
			pendingLoad = null; quit = false; scene = null; frame = 0;
			Time.time = Time.deltaTime = 0;
			Input.Clear();
			Input.last.Clear();
		}

		/// <summary>Unloads the scene (but DontDestroyOnLoad objects) and builds the named one.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToList())
				if (!g.transform.root.gameObject.keep) Destroy(g);
			scene = name;
			Trace?.Invoke("scene " + name);
			building++;
			try { scenes[name](); }
			finally { building--; }
			foreach (GameObject g in objects.ToList()) if (g._active) Awaken(g);
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("Level '" + name + "' couldn't be loaded");
			// Unity loads a scene over several frames and gives each call its own operation. Here
			// a call made while a load is pending gets back that same operation, and the pending
			// level stays as it was. The scene is built all at once at the end of the next Step.
			return pendingLoad ??= new AsyncOperation { level = name };
		}

		internal static void Destroy(GameObject g)
		{
			if (g == null) return;
			foreach (Transform c in g.transform.children.ToList()) Destroy(c.gameObject);
			g.destroyed = true;
			g.transform.parent?.children.Remove(g.transform);
			objects.Remove(g);
			StopRoutines(g);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo mi)) return mi;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
				mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = mi;
		}

		static void Call(MonoBehaviour m, string name, object arg = null)
		{
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null) return;
			Guard(() =>
			{
				object r = mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e) m.StartCoroutine(e);
			});
		}

		/// <summary>Runs script code as Unity does: an exception is printed and the frame goes on.</summary>
		public static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e);
				Log?.Invoke(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static void Awaken(GameObject g)
		{
			if (building > 0 || g.asset || g.destroyed) return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (m.awoken) continue;
				m.awoken = true;
				Call(m, "Awake");
			}
		}

		internal static void StopRoutines(GameObject g)
		{
			foreach (Coroutine c in routines) if (c.owner.gameObject == g) c.done = true;
		}

		/// <summary>Sends OnTriggerEnter to every script of target, from a collider with that tag; with
		/// seconds, OnTriggerStay on every frame of that time, then OnTriggerExit.</summary>
		public static void Hit(GameObject target, string tag, float seconds = 0)
		{
			var other = Asset(() => new GameObject(tag) { tag = tag });
			Collider col = other.AddComponent<Collider>();
			Send(target, "OnTriggerEnter", col);
			if (seconds > 0) contacts.Add((target, col, Time.time + seconds));
		}

		static void Send(GameObject target, string message, Collider col)
		{
			foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToList())
				if (m.enabled) Call(m, message, col);
		}

		// A contact ends early when its target is put away.
		static void Touching()
		{
			foreach (var c in contacts.ToList())
			{
				if (!c.target._active || c.target.destroyed) contacts.Remove(c);
				else if (Time.time <= c.until + 1e-5f) Send(c.target, "OnTriggerStay", c.col);
				else { contacts.Remove(c); Send(c.target, "OnTriggerExit", c.col); }
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, string name, IEnumerator e)
		{
			var c = new Coroutine { owner = owner, name = name };
			c.stack.Push(e);
			routines.Add(c);
			Resume(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.waitFor)
			{
				case WaitForSeconds w: return frame > c.frame && Time.time >= c.until - 1e-5f;
				case Coroutine other: return other.done;
				case AsyncOperation op: return op.isDone;
				default: return frame > c.frame;
			}
		}

		static void Resume(Coroutine c)
		{
			while (!c.done && c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more = false;
				Guard(() => more = top.MoveNext());
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitFor = y;
				c.frame = frame;
				if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		/// <summary>One frame: Start, Update, lasting contacts, Invoke, coroutines, rigidbody motion, a pending scene load.</summary>
		public static void Step(float dt = 1f / 60f)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			List<MonoBehaviour> live = objects.Where(g => g._active && !g.destroyed)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour m in live)
				if (!m.started && m.enabled && Alive(m)) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in live)
				if (m.started && m.enabled && Alive(m)) Call(m, "Update");
			Touching();
			foreach (var i in invokes.Where(i => i.time <= Time.time + 1e-5f).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.gameObject.destroyed) Call(i.owner, i.name);
			}
			foreach (Coroutine c in routines.ToList())
				if (!c.done && Alive(c.owner) && Ready(c)) Resume(c);
			routines.RemoveAll(c => c.done || c.owner.gameObject.destroyed);
			// Unity moves rigidbodies in its fixed-timestep physics step. Here each active one's
			// position only gains velocity times this frame's dt, with no forces and no
			// collisions.
			foreach (Rigidbody r in objects.Where(g => g._active).Select(g => g.rigidbody).Where(r => r != null).ToList())
				r.transform.position += r.velocity * dt;
			Input.Clear();
			if (pendingLoad != null)
			{
				AsyncOperation op = pendingLoad;
				pendingLoad = null;
				Guard(() => LoadScene(op.level));
				op.isDone = true;
			}
		}

		static bool Alive(MonoBehaviour m) => m.gameObject._active && !m.gameObject.destroyed;

		/// <summary>Runs frames at 60 per second for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !quit; n--) Step();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>Input for the next frame only: the host sets it, the frame clears it.</summary>
	public static class Input
	{
		static readonly List<Touch> next = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly Dictionary<int, Vector2> last = new Dictionary<int, Vector2>();

		public static Touch[] touches => next.ToArray();
		public static int touchCount => next.Count;
		public static Touch GetTouch(int index) => next[index];
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		public static void SetTouch(int finger, TouchPhase phase, Vector2 position)
		{
			Vector2 delta = phase != TouchPhase.Began && last.TryGetValue(finger, out Vector2 p) ? position - p : Vector2.zero;
			last[finger] = position;
			next.RemoveAll(t => t.fingerId == finger);
			next.Add(new Touch { fingerId = finger, phase = phase, position = position, deltaPosition = delta });
		}

		public static void SetKeyUp(KeyCode key) => keysUp.Add(key);

		internal static void Clear()
		{
			next.Clear();
			keysUp.Clear();
		}
	}

	public class AsyncOperation
	{
		internal string level;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync(string name) => Host.LoadAsync(name);
		/// <summary>
		/// Unity opens the URL in the system browser; this stub only logs it.
		/// </summary>
		public static void OpenURL(string url) => Host.Log?.Invoke("OpenURL " + url);
		/// <summary>
		/// Unlike a Unity player, which closes, this only sets the flag that makes Host.Run stop
		/// stepping.
		/// </summary>
		public static void Quit() => Host.quit = true;
	}

	/// <summary>
	/// Unity's Resources.Load gives null for a path with no asset. Here such a path gives a new
	/// blank GameObject, built as an asset and cached, so every later load of that path returns the
	/// same object.
	/// </summary>
	public static class Resources
	{
		/// <summary>The host's asset for the path, else a blank object named after its last part.</summary>
		public static Object Load(string path) => Host.Load(path);
	}

	public static class Screen
	{
		/// <summary>
		/// In Unity these are read-only and report the real screen. Here they start at 1024 by 768,
		/// and any code may set them.
		/// </summary>
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}
}
