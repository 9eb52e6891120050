/*
 * Stand-in for the Unity engine (not the engine itself): the members the game's scripts call,
 * doing in memory what a scene needs. Objects, components and their life cycle, coroutines on a
 * game clock, Instantiate as a deep clone, Find by name and tag, and 2D overlap collisions.
 * Nothing draws; sprites, clips and prefabs are blank placeholders unless the host registers them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject clone = Cloner.Clone(source);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Awaken();
			return original is Component ? (Object)clone.GetComponent(original.GetType()) : clone;
		}
		public static Object Instantiate(Object original) { return Instantiate(original, Vector3.zero, Quaternion.identity); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Engine.ToDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
	}

	/// <summary>Copies an object tree with its components; references inside the tree point into the copy.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject source)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name, parent == null);
			if (source.transform is RectTransform) go.AddComponentQuiet(typeof(RectTransform));
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				var n = go.AddComponentQuiet(c.GetType());
				map[c] = n;
			}
			foreach (var child in source.transform.children.ToList())
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Only public fields are copied, so private [SerializeField] fields keep their
			// defaults in the copy, while Unity copies them too.
			for (var t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			// Arrays of non-Object values and other class instances are shared by copy and
			// original, and generic lists are copied without remapping their elements; Unity's
			// Instantiate gives the copy its own serialized values.
			if (v is Array && v.GetType().GetElementType().IsSubclassOf(typeof(Object)))
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is Events.UnityEventBase) return ((Events.UnityEventBase)v).CopyWith(o => (Object)Remap(o, map));
			if (v is IList && v.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in (IList)v) l.Add(e);
				return l;
			}
			return v;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool root)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (root) Engine.Roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (value && activeInHierarchy) Awaken();
			// OnEnable or OnDisable reaches every awoken, enabled behaviour below, inactive
			// children included, and one just woken by Awaken gets OnEnable twice; Unity calls it
			// once, only where the active state in the hierarchy changes.
			foreach (var b in GetComponentsInChildren<MonoBehaviour>(true))
				if (b.enabled && b.awoken) b.Call(value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = AddComponentQuiet(type);
			if (activeInHierarchy && !Engine.Loading && c is MonoBehaviour) ((MonoBehaviour)c).Awaken();
			return c;
		}
		internal Component AddComponentQuiet(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			var rect = c as RectTransform;
			if (rect != null)
			{
				// A RectTransform takes the place of the plain Transform, as in the engine.
				Transform old = transform;
				components.Remove(old);
				transform = rect;
				rect.parentField = old.parentField;
				if (old.parentField != null) old.parentField.children[old.parentField.children.IndexOf(old)] = rect;
				rect.children.AddRange(old.children);
				foreach (var child in old.children) child.parentField = rect;
				rect.localPosition = old.localPosition;
			}
			return c;
		}

		/// <summary>Runs Awake and OnEnable once for every active behaviour of this tree.</summary>
		internal void Awaken()
		{
			foreach (var b in GetComponentsInChildren<MonoBehaviour>())
				b.Awaken();
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeSelf) return;
			list.AddRange(components.OfType<T>());
			foreach (var child in transform.children.ToList()) child.gameObject.Collect(list, includeInactive);
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToList())
				foreach (var g in child.gameObject.Tree()) yield return g;
		}

		static IEnumerable<GameObject> Active()
		{
			return Engine.Roots.ToList().SelectMany(r => r.Tree()).Where(g => !g.destroyed && g.activeInHierarchy);
		}
		/// <summary>
		/// Matches the whole name only, while Unity's Find also reads a name containing '/' as a
		/// path.
		/// </summary>
		public static GameObject Find(string name) { return Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal bool awoken;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				var m = this as MonoBehaviour;
				if (m != null && m.awoken && gameObject.activeInHierarchy) m.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void Awaken()
		{
			if (awoken || destroyed) return;
			awoken = true;
			Call("Awake");
			if (enabled) Call("OnEnable");
		}

		internal object Call(string method, params object[] args)
		{
			for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null || m.GetParameters().Length != args.Length) continue;
				var r = m.Invoke(this, args);
				if (r is IEnumerator) StartCoroutine((IEnumerator)r);
				return r;
			}
			return null;
		}
		internal bool Has(string method)
		{
			for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null) return true;
			return false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopAllCoroutines() { coroutines.Clear(); }
		/// <summary>
		/// Invoke runs as a coroutine here, so StopAllCoroutines cancels it; in Unity only
		/// CancelInvoke does.
		/// </summary>
		public void Invoke(string method, float time) { StartCoroutine(Later(method, time)); }
		IEnumerator Later(string method, float time)
		{
			yield return new WaitForSeconds(time);
			Call(method);
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
	}
	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal AsyncOperation waitFor;
		internal bool done;

		internal void Step()
		{
			if (done || (waitFor != null && !waitFor.isDone) || Time.time < resumeAt) return;
			waitFor = null;
			if (!routine.MoveNext()) { done = true; owner.coroutines.Remove(this); return; }
			var y = routine.Current;
			// Only WaitForSeconds and AsyncOperation are waited on; any other value, a nested
			// Coroutine included, resumes next frame, whereas Unity waits for a nested coroutine
			// to end.
			if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is AsyncOperation) waitFor = (AsyncOperation)y;
			else resumeAt = Time.time + Time.deltaTime / 2;
		}
	}

	/// <summary>The run loop: frames, the game clock, destruction and 2D overlaps.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> Roots = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> ToDestroy = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<string> touching = new HashSet<string>();
		internal static bool Loading;
		public static bool Quit;
		/// <summary>Seconds of game time a frame lasts at timeScale 1.</summary>
		public static float Step = 0.02f;

		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Behaviours();
			foreach (var b in behaviours)
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) { b.started = true; b.Call("Start"); }
			// Only Start and Update run each frame; FixedUpdate and LateUpdate are never called,
			// unlike Unity.
			foreach (var b in behaviours)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) b.Call("Update");
			// Coroutines of a deactivated object are paused, not stopped, and go on once it is
			// active again; Unity stops them on deactivation.
			foreach (var b in Behaviours())
				if (b.gameObject.activeInHierarchy && !b.destroyed)
					foreach (var c in b.coroutines.ToList()) c.Step();
			// Overlaps are checked after Update, while Unity raises collision messages in its
			// physics step before Update.
			Collide();
			foreach (var d in ToDestroy.ToList())
				if (d.Value <= Time.time) { ToDestroy.Remove(d); Kill(d.Key); }
			Input.keys.Clear();
			SceneManagement.SceneManager.LoadPending();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !Quit; t += Step) Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Roots.ToList().SelectMany(r => r.Tree()).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Kill(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			// A destroyed component is removed without OnDisable or OnDestroy, which Unity calls
			// for a MonoBehaviour.
			if (go == null)
			{
				var c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (var g in go.Tree().ToList())
			{
				// Only OnDestroy is called here, with no OnDisable before it as Unity gives active
				// behaviours.
				foreach (var b in g.components.OfType<MonoBehaviour>()) if (b.awoken) b.Call("OnDestroy");
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Roots.Remove(go);
		}

		internal static void Clear()
		{
			foreach (var r in Roots.ToList()) Kill(r);
			ToDestroy.Clear();
			touching.Clear();
		}

		/// <summary>Raises OnCollisionEnter2D and OnTriggerEnter2D on both objects when two colliders begin to overlap.</summary>
		static void Collide()
		{
			// Every enabled collider on an active object takes part, with no Rigidbody2D needed,
			// unlike Unity; only the Enter messages are ever raised.
			var cols = Roots.ToList().SelectMany(r => r.Tree()).Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject) continue;
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					if (!a.Overlaps(b)) { touching.Remove(key); continue; }
					if (!touching.Add(key)) continue;
					Hit(a, b);
					Hit(b, a);
				}
		}
		static void Hit(Collider2D self, Collider2D other)
		{
			string method = self.isTrigger || other.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			object arg = method == "OnTriggerEnter2D" ? (object)other : new Collision2D { gameObject = other.gameObject };
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!self.destroyed && b.enabled && b.Has(method)) b.Call(method, arg);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentField; } set { SetParent(value); } }
		public Vector3 position
		{
			// Only local positions are added, so a parent's rotation and scale do not move the
			// child, unlike Unity.
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}
		public Quaternion rotation
		{
			get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentField != null) parentField.children.Remove(this);
			else Engine.Roots.Remove(gameObject);
			parentField = p;
			if (p != null) p.children.Add(this);
			else Engine.Roots.Add(gameObject);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public Transform GetChild(int index) { return children[index]; }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static float Angle(Vector2 from, Vector2 to)
		{
			float d = from.magnitude * to.magnitude;
			if (d < 1e-15f) return 0f;
			return (float)(Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / d, -1f, 1f)) * 180.0 / Math.PI);
		}
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f) return target;
			return current + d * (maxDistanceDelta / m);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion Euler(float ex, float ey, float ez)
		{
			double r = Math.PI / 360.0;
			double cx = Math.Cos(ex * r), sx = Math.Sin(ex * r), cy = Math.Cos(ey * r), sy = Math.Sin(ey * r), cz = Math.Cos(ez * r), sz = Math.Sin(ez * r);
			return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz), (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			// A normalized linear blend rather than a true slerp, so the angle does not change at
			// the steady rate Unity's Slerp gives.
			float k = 1 - t;
			var q = new Quaternion(a.x * k + b.x * t, a.y * k + b.y * t, a.z * k + b.z * t, a.w * k + b.w * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }
	}

	public static class Random
	{
		public static System.Random Source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : Source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)Source.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape, Space, Return }

	public static class Input
	{
		/// <summary>Keys the host pressed for the coming frame.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".zombiegame");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static void Quit() { Engine.Quit = true; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object
	{
		public float length = 1f;
	}
	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Prefabs the host registers by name; Load clones them.</summary>
		public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources"), path + ".txt");
				return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
			}
			GameObject prefab;
			// A registered prefab comes back as a new instance, already woken, while Unity's Load
			// returns the prefab asset itself.
			if (type == typeof(GameObject) && Prefabs.TryGetValue(path, out prefab)) return Object.Instantiate(prefab);
			// A missing asset of another type comes back as a blank object named by the path,
			// never null as in Unity.
			var blank = (Object)Activator.CreateInstance(type == typeof(GameObject) ? typeof(Sprite) : type);
			blank.name = path;
			return blank;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float endsAt = float.MinValue;
		public int plays;
		public bool isPlaying { get { return loop ? endsAt != float.MinValue : Time.time < endsAt; } }
		public void Play() { plays++; endsAt = clip == null ? float.MinValue : Time.time + clip.length; }
		public void Stop() { endsAt = float.MinValue; }
	}

	public class AudioListener : Behaviour { }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public bool enabled;
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		/// <summary>The last clip asked for and when it ends; a clip lasts one second.</summary>
		public string clip;
		float endsAt = float.MinValue;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool isPlaying { get { return wrapMode == WrapMode.Loop ? endsAt != float.MinValue : Time.time < endsAt; } }
		/// <summary>
		/// Any name is accepted and state speed is ignored; Unity's Play returns false for a
		/// missing clip.
		/// </summary>
		public bool Play(string name) { clip = name; endsAt = Time.time + 1f; return true; }
		public void Stop() { endsAt = float.MinValue; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Canvas : Behaviour { }

	public class Rigidbody2D : Component
	{
		public float gravityScale;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		internal bool Overlaps(Collider2D o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			// Boxes are axis-aligned and sized by size alone, ignoring the transform's rotation
			// and scale, unlike Unity's BoxCollider2D.
			return Math.Abs(a.x + offset.x - b.x - o.offset.x) * 2 < size.x + o.size.x
				&& Math.Abs(a.y + offset.y - b.y - o.offset.y) * 2 < size.y + o.size.y;
		}
	}
	public class BoxCollider2D : Collider2D { }

	public class Collision2D
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
