// Stand-in for the Unity engine, which is not rebuilt here: only the parts of its API that the
// scripts in src/ call, and Engine, the engine's own part that a host drives: the objects of the
// loaded scene, the scripts' lifecycle, frames and scene loads. Nothing is rendered.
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

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		// Takes effect at the end of the frame in which t seconds of game time have passed.
		public static void Destroy (Object obj, float t = 0) => Engine.destroys.Add ((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		bool active = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);

		// Only objects active in the hierarchy, by name or by a path of names such as "a/b".
		public static GameObject Find (string path)
		{
			string[] names = path.Split ('/');
			return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && Engine.Matches (g.transform, names, names.Length - 1));
		}

		public void SendMessage (string method, object value = null)
		{
			foreach (Component c in components.ToList ())
				Engine.Call (c, method, value);
		}

		public void SendMessageUpwards (string method, object value, SendMessageOptions options)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage (method, value);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource> ();

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
		public void SendMessage (string method, object value = null) => gameObject.SendMessage (method, value);
		public void SendMessageUpwards (string method, object value, SendMessageOptions options) => gameObject.SendMessageUpwards (method, value, options);

		public T[] GetComponentsInChildren<T> (bool includeInactive) =>
			transform.Tree ().Where (t => includeInactive || t.gameObject.activeInHierarchy).SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
	}

	public class MonoBehaviour : Component
	{
	}

	// Positions are kept in world space. Angles are kept in 0 to 360, and a child's eulerAngles are
	// its parent's plus its own: exact for a yaw on a parent and a pitch on its child.
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position, localEulerAngles;

		public Transform parent => _parent;
		public int childCount => children.Count;
		public Transform root => _parent == null ? this : _parent.root;
		public Vector3 eulerAngles => _parent == null ? localEulerAngles : Wrap (_parent.eulerAngles + localEulerAngles);

		public void SetParent (Transform p)
		{
			_parent?.children.Remove (this);
			_parent = p;
			p?.children.Add (this);
			Engine.Wake ();
		}

		public Transform GetChild (int index) => children [index];
		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();
		public void Rotate (Vector3 eulers) => localEulerAngles = Wrap (localEulerAngles + eulers);
		internal IEnumerable<Transform> Tree () => children.SelectMany (c => c.Tree ()).Prepend (this);

		static float Wrap (float a) => (a % 360 + 360) % 360;
		static Vector3 Wrap (Vector3 v) => new Vector3 (Wrap (v.x), Wrap (v.y), Wrap (v.z));
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString () => $"({x:0.#}, {y:0.#}, {z:0.#})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class SerializeField : Attribute
	{
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	// Game time runs at timeScale.
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) => Engine.pendingLevel = name;
		public static void Quit () => Engine.hasQuit = true;
	}

	// Set by the host, as a touch or the device would.
	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public static class GUI
	{
		// What the last frame drew.
		public static List<string> labels = new List<string> ();

		public static void Label (Rect position, string text) => labels.Add (text);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed) => random = new System.Random (seed);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue) => prefs.TryGetValue (key, out object v) && v is T t ? t : defaultValue;
		public static int GetInt (string key, int defaultValue) => Get (key, defaultValue);
		public static float GetFloat (string key, float defaultValue) => Get (key, defaultValue);
		public static string GetString (string key, string defaultValue) => Get (key, defaultValue);
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static void SetFloat (string key, float value) => prefs [key] = value;
		public static void SetString (string key, string value) => prefs [key] = value;
		public static bool HasKey (string key) => prefs.ContainsKey (key);
		public static void DeleteAll () => prefs.Clear ();
	}

	public class Animator : Component
	{
		Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) => parameters [name] = value;
		public void SetInteger (string name, int value) => parameters [name] = value;
		public bool GetBool (string name) => parameters.TryGetValue (name, out object v) && (bool)v;
		public int GetInteger (string name) => parameters.TryGetValue (name, out object v) ? (int)v : 0;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	public class CanvasGroup : Component
	{
		public bool blocksRaycasts = true;
	}

	// The engine's own part, which a host drives.
	public static class Engine
	{
		// Builds the named scene out of GameObjects; the host fills it.
		public static Action<string> sceneBuilder;
		public static bool hasQuit;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)> ();
		internal static string pendingLevel;
		static bool building;

		// Drops the old scene's objects, builds the new one, then wakes its active scripts.
		public static void LoadScene (string name)
		{
			foreach (GameObject g in objects.Where (g => g.transform.parent == null).ToList ())
				Remove (g);
			destroys.Clear ();
			pendingLevel = null;
			Application.loadedLevelName = name;
			building = true;
			try {
				sceneBuilder?.Invoke (name);
			} finally {
				building = false;
			}
			Wake ();
		}

		// Start once before a script's first Update, then Update and OnGUI, on the objects active
		// in the hierarchy; then the due Destroys, and a scene load that was asked for.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Run ("Start", c => !c.started && (c.started = true));
			Run ("Update", c => c.started);
			GUI.labels.Clear ();
			Run ("OnGUI", c => c.started);
			foreach (var d in destroys.Where (d => d.time <= Time.time).ToList ()) {
				destroys.Remove (d);
				Remove ((GameObject)d.obj);
			}
			if (pendingLevel != null)
				LoadScene (pendingLevel);
		}

		// Awake, once, on each script that is on an object active in the hierarchy.
		internal static void Wake ()
		{
			if (!building)
				Run ("Awake", c => !c.awoken && (c.awoken = true));
		}

		static void Run (string method, Func<Component, bool> which)
		{
			foreach (Component c in objects.SelectMany (g => g.components).ToList ())
				if (c && c.gameObject.activeInHierarchy && which (c))
					Call (c, method);
		}

		// Finds the method whatever its visibility, as Unity does.
		internal static void Call (Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		internal static bool Matches (Transform t, string[] names, int i) =>
			i < 0 || t != null && t.gameObject.name == names [i] && Matches (t.parent, names, i - 1);

		static void Remove (GameObject g)
		{
			g.transform.SetParent (null);
			foreach (Transform t in g.transform.Tree ().ToList ()) {
				objects.Remove (t.gameObject);
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach (c => c.destroyed = true);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag (PointerEventData eventData);
	}

	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop (PointerEventData eventData);
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T> (T handler, BaseEventData eventData);

		// From root up through its parents, runs functor on the first object with a T.
		public static GameObject ExecuteHierarchy<T> (GameObject root, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			for (Transform t = root.transform; t != null; t = t.parent) {
				T handler = t.GetComponent<T> ();
				if (handler != null) {
					functor (handler, eventData);
					return t.gameObject;
				}
			}
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
