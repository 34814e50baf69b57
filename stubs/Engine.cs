// Stand-in for the Unity engine (UnityEngine): objects, components, scenes and the frame loop,
// with the host's side (scenes registered by name, frames run, keys held, the log). Nothing is
// rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c) Engine.CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return map[original];
		}

		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.Root().gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, keep, destroyed;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.all.Add(this);
		}

		internal bool live
		{
			get { return !destroyed && active && (transform.parent == null ? !asset : transform.parent.gameObject.live); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.Wake(this);
			else foreach (var b in transform.Tree().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>()) b.routines.Clear();
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T found) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0], true); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }, true); }

		internal bool Send(string methodName, object[] args, bool report)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(b, methodName, args);
			if (!received && report) Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return received;
		}

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// The engine's own components are copied whole by Instantiate; each deepens what it owns.
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { body = routine };
			// The routine's first step runs at once, as in Unity, but this stub's StartCoroutine
			// returns nothing, while Unity's returns a Coroutine that can be passed to
			// StopCoroutine.
			if (r.Step()) routines.Add(r);
		}
	}

	internal class Routine
	{
		internal IEnumerator body;
		double wakeAt;
		int frame;

		internal bool Due { get { return wakeAt >= 0 ? Engine.now >= wakeAt - 1e-9 : Engine.frames > frame; } }

		internal bool Step()
		{
			if (!body.MoveNext()) return false;
			var wait = body.Current as WaitForSeconds;
			wakeAt = wait != null ? Engine.now + wait.seconds : -1;
			frame = Engine.frames;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return up == null ? local : up.position + up.rotation * Vector3.Scale(up.lossyScale, local); }
			set
			{
				if (up == null) { local = value; return; }
				Vector3 v = up.rotation.Inverse() * (value - up.position), s = up.lossyScale;
				local = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : up.rotation.Inverse() * value; }
		}

		/// <summary>
		/// This stub can only set eulerAngles; Unity's property can also be read.
		/// </summary>
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		internal Transform Root() { return up == null ? this : up.Root(); }
		internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree())); }

		internal void CopyPlace(Transform from, Transform newParent)
		{
			up = newParent;
			if (up != null) up.children.Add(this);
			local = from.local;
			localRotation = from.localRotation;
			localScale = from.localScale;
		}
	}

	/// <summary>The host's side of the engine: scenes, frames, input and the log.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<MonoBehaviour> toWake = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();
		static string nextScene;
		static bool building;
		internal static double now;
		internal static int frames;

		/// <summary>Keys held during the next frames.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>Every line logged, in order: Debug.Log, errors, sounds, ads, scene loads.</summary>
		public static readonly List<string> log = new List<string>();
		public static bool quitRequested;
		public static string scene;

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>A prefab: an asset root that takes no part in the scene until it is instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name) { asset = true }; }

		/// <summary>Every object of the scene, shown or hidden; prefabs are not in it.</summary>
		public static IEnumerable<GameObject> Objects() { return all.Where(g => !g.transform.Root().gameObject.asset).ToList(); }

		public static IEnumerable<GameObject> Live() { return all.Where(g => g.live).ToList(); }

		/// <summary>Host side: calls the method on every live object that has one, as SendMessage does.</summary>
		public static bool Click(string method, params object[] args)
		{
			bool received = false;
			foreach (var g in Live()) received |= g.Send(method, args, false);
			return received;
		}

		/// <summary>Clears every object, key, log line, setting and clock: a new start of the player.</summary>
		public static void Reset()
		{
			all.Clear(); doomed.Clear(); keys.Clear(); before.Clear(); log.Clear(); PlayerPrefs.table.Clear();
			now = 0; frames = 0; nextScene = null; quitRequested = false; Time.timeScale = 1;
		}

		internal static void RequestScene(string name)
		{
			if (scenes.ContainsKey(name)) nextScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		/// <summary>Destroys every object not kept and builds the scene registered under that name.</summary>
		public static void Load(string name)
		{
			nextScene = null;
			foreach (var g in all.ToList()) if (!g.transform.Root().gameObject.keep) Kill(g);
			scene = name;
			log.Add("scene " + name + " loaded");
			building = true;
			scenes[name]();
			building = false;
			foreach (var b in toWake.ToList()) WakeOne(b);
			toWake.Clear();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		internal static IEnumerable<T> LiveComponents<T>() { return Live().SelectMany(g => g.components.OfType<T>()).ToList(); }

		/// <summary>One frame of 0.02 s: fixed step and physics, Start, Update, coroutines and animations, then destroys and a scene load.</summary>
		public static void Frame()
		{
			frames++;
			// Every frame here lasts exactly 0.02 s times timeScale and FixedUpdate runs once per
			// frame, unlike Unity, where frame time varies and FixedUpdate follows its own fixed
			// clock, running zero or several times a frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				foreach (var b in Behaviours()) Call(b, "FixedUpdate", new object[0]);
				Physics.Step();
			}
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
				foreach (var b in fresh) { b.started = true; Call(b, "Start", new object[0]); }
			foreach (var b in Behaviours()) Call(b, "Update", new object[0]);
			foreach (var b in Behaviours())
				foreach (var r in b.routines.ToList())
					if (b.gameObject.live && b.routines.Contains(r) && r.Due && !r.Step()) b.routines.Remove(r);
			foreach (var a in LiveComponents<Animation>()) a.Advance(Time.deltaTime);
			foreach (var o in doomed.ToList())
			{
				if (o is GameObject g) Kill(g);
				else if (o is Component c) c.gameObject.components.Remove(c);
			}
			doomed.Clear();
			if (nextScene != null) Load(nextScene);
			before = new HashSet<KeyCode>(keys);
		}

		internal static bool Held(KeyCode key) { return keys.Contains(key); }
		internal static bool Pressed(KeyCode key) { return keys.Contains(key) && !before.Contains(key); }

		static void Kill(GameObject g)
		{
			foreach (var t in g.transform.Tree())
			{
				t.gameObject.destroyed = true;
				all.Remove(t.gameObject);
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) b.routines.Clear();
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		internal static void Wake(GameObject g)
		{
			// While a scene is being built, Awake is held back until the whole scene exists,
			// unlike Unity, where AddComponent on an active object calls Awake at once.
			foreach (var b in g.transform.Tree().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>())
				if (building) toWake.Add(b); else WakeOne(b);
		}

		static void WakeOne(MonoBehaviour b)
		{
			if (b.awoken || !b.gameObject.live) return;
			b.awoken = true;
			Call(b, "Awake", new object[0]);
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.CopyPlace(source.transform, parent);
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				Component n = c.GetType().Assembly == typeof(Object).Assembly ? c.Copy() : (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var child in source.transform.children.ToList()) Copy(child.gameObject, g.transform, map);
			return g;
		}

		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Scripts in a clone get only their public fields copied, unlike Unity, which also
			// copies private fields marked SerializeField; references into the copied object are
			// pointed at the clone's parts, as Unity does.
			if (from.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(from);
				if (v is Object o && map.TryGetValue(o, out Object inClone)) v = inClone;
				f.SetValue(to, v);
			}
		}

		/// <summary>Calls the method of that name, whatever its access, taking these arguments or none.</summary>
		internal static bool Call(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = Find(b.GetType(), name, args.Length);
			if (m == null && args.Length > 0) { m = Find(b.GetType(), name, 0); args = new object[0]; }
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			// As Unity does, an exception in the script is logged and the engine goes on.
			try
			{
				if (ps.Length == 1 && args[0] is string s && ps[0].ParameterType != typeof(string))
					args = new[] { Convert.ChangeType(s, ps[0].ParameterType) };
				m.Invoke(b, args);
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException t) e = t.InnerException;
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
			return true;
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			if (methods.TryGetValue((type, name, count), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
			return methods[(type, name, count)] = m;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.Held(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.Pressed(key); }
		public static bool GetKeyDown(string name) { return Engine.Pressed((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	/// <summary>
	/// Only seven keys exist here; Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { A, C, D, H, O, V, X }

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message + ""); }
		public static void LogError(object message) { Engine.log.Add("error: " + message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}
