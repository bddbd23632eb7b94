// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): names, tags, the own `active` flag, components, Find, SendMessage,
// Instantiate with "(Clone)" names and remapped references, and the script lifecycle that the
// host loop in Host.cs drives.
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
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		public static implicit operator bool(Object o) => o is object && !o.destroyed;

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool _active = true, keep, asset;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			asset = Host.makingAsset > 0;
			AddComponent(typeof(Transform));
			if (!asset) Host.objects.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform => (Transform)components[0];

		// Unity 3's own flag: children keep theirs (SetActiveRecursively sets them all).
		public bool active
		{
			get => _active;
			set
			{
				if (_active == value) return;
				_active = value;
				if (value) Host.Awaken(this); else Host.StopRoutines(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (_active && !asset && c is MonoBehaviour) Host.Awaken(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		/// <summary>
		/// This stub also searches inactive children, while Unity skips inactive objects by
		/// default.
		/// </summary>
		public Component GetComponentInChildren(Type type) => GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();
		public bool CompareTag(string t) => tag == t;

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo mi = Host.Method(m.GetType(), methodName);
				if (mi == null) continue;
				received = true;
				object[] args = mi.GetParameters().Length == 0 ? null : new[] { value };
				object r;
				try { r = mi.Invoke(m, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
				if (r is IEnumerator e2) m.StartCoroutine(e2);
			}
			// Throws when no component has the method, where Unity only logs this error.
			if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver! ({name})");
		}

		/// <summary>
		/// Compares whole names only, while Unity also accepts a path such as parent/child.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g._active && !g.destroyed && g.name == name);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g._active && !g.destroyed && g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Host.Log?.Invoke(message?.ToString() ?? "Null");

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, null, routine);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			// A missing method throws here, where Unity logs the error and goes on.
			MethodInfo mi = Host.Method(GetType(), methodName) ?? throw new MissingMethodException($"Coroutine '{methodName}' couldn't be started! ({name})");
			object r;
			try { r = mi.Invoke(this, mi.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			return r is IEnumerator e2 ? Host.StartRoutine(this, methodName, e2) : null;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.routines.Where(c => c.owner == this && c.name == methodName)) c.done = true;
		}

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)Activator.CreateInstance(GetType());
			m.gameObject = owner;
			m.enabled = enabled;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public, non-NonSerialized fields are copied, and reference values other
					// than arrays are shared, while Unity also copies private fields marked
					// SerializeField and deep-copies serializable class values such as lists.
					if (f.IsNotSerialized || !f.IsPublic) continue;
					f.SetValue(m, f.GetValue(this));
				}
			}
			return m;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation, as Unity's setter does.
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
			set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Transform root => _parent == null ? this : _parent.root;
		public Vector3 right => rotation * Vector3.right;

		internal void SetParentRaw(Transform p)
		{
			_parent = p;
			p.children.Add(this);
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position, Vector3.up);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		internal override Component CloneFor(GameObject owner)
		{
			Transform t = (Transform)base.CloneFor(owner);
			t._parent = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().ToList()) Remap(c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (GameObject g in map.Values.OfType<GameObject>().ToList()) if (g._active) Host.Awaken(g);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, _active = source._active };
			g.components.Clear();
			map[source] = g;
			foreach (Component c in source.components)
			{
				Component k = c.CloneFor(g);
				g.components.Add(k);
				map[c] = k;
			}
			if (parent != null) { g.transform.SetParentRaw(parent); }
			foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform, map);
			return g;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			if (c is Transform) return;
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array a && !a.GetType().GetElementType().IsValueType)
					{
						var b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
						f.SetValue(c, b);
					}
					else if (v is Array va) f.SetValue(c, va.Clone());
				}
			}
		}
	}
}
