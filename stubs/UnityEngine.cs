// Stand-in for the Unity engine (UnityEngine), which cannot run on these machines: only the members
// the game's scripts call, plus the host class Engine that plays the engine's part (scene loading
// and the frame loop). No physics, rendering, audio or devices: the host calls trigger and button
// handlers itself. Transforms keep world values only (local equals world); children are kept in
// order for GetChild, and an object is active in the scene only while its parents are.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				Engine.scene.Remove(go);
				foreach (var component in go.components) component.destroyed = true;
				foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject => this;

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active { get => activeSelf; set => SetActive(value); }

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Calls OnEnable or OnDisable on the object's enabled scripts when the state changes.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				if (behaviour.awoken && behaviour.enabled) Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Calls the named method, with the value if one is given, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			var received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= value == null ? Engine.Call(behaviour, methodName) : Engine.Call(behaviour, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Transform transform => gameObject.transform;

		public Rigidbody rigidbody => gameObject.rigidbody;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
					Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the method once that much game time has passed, even on an inactive object.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
	}

	public class Transform : Component
	{
		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 right => rotation * Vector3.right;

		public Vector3 up => rotation * Vector3.up;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		public void LookAt(Transform target) => LookAt(target.position);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;

		public Vector3 velocity;

		public Vector3 worldCenterOfMass => transform.position;
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear,
		Custom
	}

	/// <summary>Keeps its settings; no sound is played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool playOnAwake = true;

		public bool loop;

		public AudioRolloffMode rolloffMode;

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }

		internal static bool mouseButton;

		/// <summary>Whether the primary button (or a touch) is held; only button 0 is modelled.</summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseButton;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;

		public static int height { get; internal set; } = 720;
	}

	/// <summary>Saved settings, kept in memory; DeleteAll is a fresh install.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Write(message?.ToString());

		public static void LogError(object message) => Engine.Write("[error] " + message);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The current scene goes and the named one is built at the start of the next frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The host's side of the engine: scene builders registered by name for Application.LoadLevel,
	/// the frame loop, the log, and the input and screen settings a device would give.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static string pendingLevel;

		internal static float time;

		internal static bool quit;

		public static readonly List<string> Log = new List<string>();

		public static void Register(string level, Action build) => builders[level] = build;

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

		public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

		public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;

		public static void SetMouseButton(bool down) => Input.mouseButton = down;

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Empties the scene and clears invokes, input, the log and the time scale.</summary>
		public static void Reset()
		{
			foreach (var go in scene.ToList()) Object.Destroy(go);
			invokes.Clear();
			Log.Clear();
			Input.axes.Clear();
			Input.mousePosition = Vector3.zero;
			Input.mouseButton = false;
			Time.timeScale = 1f;
			pendingLevel = null;
			quit = false;
		}

		/// <summary>Runs frames of the given length for that many seconds, or until Application.Quit.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (var i = (int)Math.Round(seconds / frame); i > 0 && !quit; i--) Frame(frame);
		}

		/// <summary>
		/// One frame: a pending level load, then Awake and Start for scripts not yet started, Update,
		/// LateUpdate and the invokes that are due.
		/// </summary>
		public static void Frame(float seconds = 0.02f)
		{
			if (pendingLevel != null)
			{
				foreach (var go in scene.ToList()) Object.Destroy(go);
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				builders[Application.loadedLevelName]();
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (var behaviour in Behaviours())
			{
				if (behaviour.awoken || !behaviour || !behaviour.gameObject.activeInHierarchy) continue;
				behaviour.awoken = true;
				Call(behaviour, "Awake");
				if (behaviour.enabled) Call(behaviour, "OnEnable");
			}
			foreach (var behaviour in Behaviours())
			{
				if (behaviour.started || !Runs(behaviour)) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var step in new[] { "Update", "LateUpdate" })
				foreach (var behaviour in Behaviours())
					if (behaviour.started && Runs(behaviour)) Call(behaviour, step);
			foreach (var due in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(due);
				if (due.target && !Call(due.target, due.method))
					Debug.LogError("Trying to Invoke method: " + due.target.GetType().Name + "." + due.method + " couldn't be called.");
			}
		}

		static List<MonoBehaviour> Behaviours() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Runs(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		/// <summary>Calls a script's method by name; false when it has none.</summary>
		internal static bool Call(object target, string name, params object[] args)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out var method))
			{
				method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= args.Length)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				methods[key] = method;
			}
			if (method == null) return false;
			var values = method.GetParameters().Select((p, i) => args[i] is IConvertible && !p.ParameterType.IsInstanceOfType(args[i]) ? Convert.ChangeType(args[i], p.ParameterType) : args[i]);
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values.ToArray(), null);
			return true;
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}
	}
}
