// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, written from those calls, and a Host class through which a console program
// loads scenes, runs frames and gives input. Nothing is drawn; there is no physics and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in a scene. Tests false as a bool when null or destroyed.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Keeps the object, or the object of the component, through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}

		public static void Destroy(Object o)
		{
			o.destroyed = true;
			Host.objects.Remove(o as GameObject);
		}

		/// <summary>
		/// The components of that type on live active objects, kept ones included.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.objects.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	/// <summary>
	/// A scene object: a name, a tag, an active flag and its components.
	/// </summary>
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// An active object with that tag, or null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}

		/// <summary>
		/// Calls the named method, public or private, with or without the value, on each component
		/// that has it.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (Component component in components.ToList())
				Host.Call(component, method, value);
		}
	}

	/// <summary>
	/// Anything attached to a GameObject.
	/// </summary>
	public class Component : Object
	{
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A component that can be switched on and off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield at once; the frame loop resumes it when its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Routine { owner = this, body = routine });
		}
	}

	/// <summary>
	/// World position and rotation, parent and children. A child does not follow its parent.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	/// <summary>
	/// A point or a direction.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		/// <summary>
		/// The same direction at length 1; a zero vector stays zero.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	/// <summary>
	/// A rotation. The four components are stored as given.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 v = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		/// <summary>
		/// Turns forward (0, 0, 1) toward the direction, keeping the up axis upright: a heading, then
		/// a pitch.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double toDegrees = 180 / Math.PI;
			double heading = Math.Atan2(forward.x, forward.z) * toDegrees;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * toDegrees;
			return AngleAxis((float)heading, Vector3.up) * AngleAxis((float)pitch, new Vector3(1, 0, 0));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##}, {w:0.##})";
	}

	/// <summary>
	/// A camera; only its field of view is kept.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	/// <summary>
	/// A physics body; only the kinematic flag is kept.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	/// <summary>
	/// A sound player, on or off.
	/// </summary>
	public class AudioSource : Behaviour
	{
	}

	/// <summary>
	/// A collision shape, handed to OnTriggerEnter.
	/// </summary>
	public class Collider : Component
	{
	}

	/// <summary>
	/// What OnCollisionEnter is told: the object that was hit.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// The global sound switch and volume.
	/// </summary>
	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	/// <summary>
	/// Saved whole numbers, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			return Host.prefs.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Host.prefs[key] = value;
		}
	}

	/// <summary>
	/// Frame time and the time scale.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Keys and the mouse, as the host gives them.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(string name)
		{
			return Host.keys.Contains(name);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.button && !Host.wasButton;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && Host.button;
		}
	}

	/// <summary>
	/// Keeps and prints what was asked: nothing is opened and the process is not ended.
	/// </summary>
	public static class Application
	{
		public static string openedUrl;
		public static bool quitAsked;

		public static void OpenURL(string url)
		{
			openedUrl = url;
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			quitAsked = true;
			Console.WriteLine("Quit");
		}
	}

	/// <summary>
	/// Random numbers.
	/// </summary>
	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// A whole number from min up to, and without, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	/// <summary>
	/// Logging to the console.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Number helpers.
	/// </summary>
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}
	}

	/// <summary>
	/// A coroutine's wait in scaled time.
	/// </summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A coroutine's wait in real time, which goes on while the time scale is 0.
	/// </summary>
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime(float seconds) : base(seconds)
		{
		}
	}

	/// <summary>
	/// The host's side of the engine: the scene builders, the frame loop and the input.
	/// </summary>
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static bool button, wasButton;
		internal static string scene = "";
		static bool loading;
		static double time, realtime;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool real;
			public double end;
		}

		/// <summary>
		/// Starts a new engine: no objects, no saved preferences, no builders, time and sound as at
		/// first.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			prefs.Clear();
			builders.Clear();
			routines.Clear();
			keys.Clear();
			button = wasButton = false;
			scene = "";
			Time.timeScale = 1;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Application.openedUrl = null;
			Application.quitAsked = false;
		}

		public static void Register(string sceneName, Action build)
		{
			builders[sceneName] = build;
		}

		/// <summary>
		/// Switches off and drops the objects that are not kept, with their coroutines, then builds
		/// the scene. Awake runs once the builder is done, so its fields are filled by then.
		/// </summary>
		internal static void Load(string sceneName)
		{
			foreach (GameObject g in objects.Where(g => !g.kept).ToList())
			{
				if (g.activeSelf)
					foreach (Behaviour b in g.GetComponents<Behaviour>().Where(b => b.enabled))
						Call(b, "OnDisable");
				Object.Destroy(g);
			}
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			scene = sceneName;
			loading = true;
			builders[sceneName]();
			loading = false;
			foreach (GameObject g in objects.ToList())
				Wake(g);
		}

		/// <summary>
		/// Awake, once, for each component of an active object.
		/// </summary>
		internal static void Wake(GameObject g)
		{
			if (loading || !g.activeSelf)
				return;
			foreach (Component component in g.components.ToList().Where(c => !c.awake))
			{
				component.awake = true;
				Call(component, "Awake");
			}
		}

		/// <summary>
		/// One frame: Start for the behaviours that have not started, then Update and FixedUpdate,
		/// then the coroutines whose wait is over.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			realtime += seconds;
			foreach (Behaviour b in Behaviours().Where(b => !b.started))
				if (Running(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in Behaviours().Where(b => b.started))
				if (Running(b))
				{
					Call(b, "Update");
					Call(b, "FixedUpdate");
				}
			foreach (Routine r in routines.ToList())
				if (!r.owner.gameObject.destroyed && (r.real ? realtime : time) >= r.end - 1e-4)
					Step(r);
			keys.Clear();
			wasButton = button;
		}

		/// <summary>
		/// Presses a key, such as "escape", for the next frame.
		/// </summary>
		public static void Press(string key)
		{
			keys.Add(key);
		}

		public static void Mouse(float x, float y, bool leftButton)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			button = leftButton;
		}

		static List<Behaviour> Behaviours()
		{
			return objects.SelectMany(g => g.GetComponents<Behaviour>()).ToList();
		}

		static bool Running(Behaviour b)
		{
			return b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed;
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.real = wait is WaitForSecondsRealtime;
			r.end = (r.real ? realtime : time) + (wait?.seconds ?? 0);
			routines.Add(r);
		}

		internal static void Call(object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// A UI image; only its fill amount, held in 0..1, is kept.
	/// </summary>
	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0, 1); }
		}
	}

	/// <summary>
	/// A UI text.
	/// </summary>
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// A loaded scene.
	/// </summary>
	public struct Scene
	{
		public string name;
	}

	/// <summary>
	/// Loads scenes through the builders the host registered.
	/// </summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.scene };
		}

		public static void LoadScene(string sceneName)
		{
			Host.Load(sceneName);
		}
	}
}
