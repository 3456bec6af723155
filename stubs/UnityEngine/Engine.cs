// Stand-in for the Unity engine (not Unity's code): a small player loop that plays the scripts of
// src/ frame by frame, and the engine's static services that they call. URLs opened, scenes
// loaded, sounds played and Debug.Log each write one line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>Host calls, not Unity's API: the example and the tests play the game with these.</summary>
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static object loading;
		internal static Vector3? click;
		internal static string pressed;

		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static Vector3? nextClick;
		static string nextPressed;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float? resumeAt;
		}

		/// <summary>Registers a scene in build order: its index is the order.</summary>
		public static void AddScene (string name, Action build) {
			scenes.Add((name, build));
		}

		/// <summary>A mouse click in GUI pixels from the top left, seen by the next frame's OnGUI.</summary>
		public static void Click (float x, float y) {
			nextClick = new Vector3(x, y, 0);
		}

		/// <summary>Makes Input.GetButtonDown(button) true in the next frame.</summary>
		public static void Press (string button) {
			nextPressed = button;
		}

		/// <summary>Takes an object out of the scene and keeps it for Instantiate only.</summary>
		public static void Prefab (GameObject original) {
			scene.Remove(original);
		}

		/// <summary>Plays one frame of the given seconds, scaled by Time.timeScale.</summary>
		public static void Step (float seconds) {
			Time.timeSinceLevelLoad += seconds * Time.timeScale;
			click = nextClick;
			pressed = nextPressed;
			nextClick = null;
			nextPressed = null;
			foreach (var behaviour in Live(false)) {
				if (!behaviour.gameObject.activeSelf)
					continue;
				behaviour.started = true;
				Call(behaviour, "Main");
				Call(behaviour, "Start");
			}
			if (Time.timeScale != 0) {
				Send("FixedUpdate");
				foreach (var body in scene.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
					body.transform.position = body.transform.position + body.velocity * (seconds * Time.timeScale);
			}
			Send("Update");
			foreach (var routine in routines.ToList())
				if (routine.owner == null)
					routines.Remove(routine);
				else if (routine.resumeAt == null || Time.timeScale != 0 && Time.timeSinceLevelLoad >= routine.resumeAt)
					Advance(routine);
			Send("OnGUI");
			foreach (var obj in destroying)
				Remove(obj);
			destroying.Clear();
			if (loading != null)
				Load();
		}

		static IEnumerable<MonoBehaviour> Live (bool started) {
			return scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>()
				.Where(b => b.enabled && b.started == started).ToList();
		}

		static void Send (string message) {
			foreach (var behaviour in Live(true))
				if (behaviour.gameObject.activeSelf)
					Call(behaviour, message);
		}

		/// <summary>Calls a message by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call (MonoBehaviour behaviour, string message, params object[] args) {
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
				return;
			if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				Run(behaviour, routine);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance (Routine routine) {
			if (!routine.body.MoveNext())
				routines.Remove(routine);
			else if (routine.body.Current is WaitForSeconds wait)
				routine.resumeAt = Time.timeSinceLevelLoad + wait.seconds;
			else
				routine.resumeAt = null;
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				scene.Remove(gameObject);
				foreach (var component in gameObject.components)
					component.destroyed = true;
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		/// <summary>Every object of the scene goes, and the scene asked for is built.</summary>
		static void Load () {
			var index = loading as int? ?? scenes.FindIndex(s => string.Equals(s.name, (string)loading, StringComparison.OrdinalIgnoreCase));
			loading = null;
			if (index < 0 || index >= scenes.Count)
				throw new InvalidOperationException("No scene is registered under that name or index.");
			foreach (var gameObject in scene.ToList())
				Remove(gameObject);
			routines.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Time.timeSinceLevelLoad = 0;
			Print("scene", scenes[index].name);
			scenes[index].build();
		}

		internal static void Print (string kind, string text) {
			Console.WriteLine("[" + kind + "] " + text);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>The stand-in's browser: writes the URL.</summary>
		public static void OpenURL (string url) {
			Engine.Print("url", url);
		}

		/// <summary>The load happens at the frame's end.</summary>
		public static void LoadLevel (string name) {
			Engine.loading = name;
		}

		public static void LoadLevel (int index) {
			Engine.loading = index;
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static int GetInt (string key) {
			return values.TryGetValue(key, out var value) ? value : 0;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Input {
		public static bool GetButtonDown (string buttonName) {
			return Engine.pressed == buttonName;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print("log", message?.ToString());
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static bool lockCursor { get; set; }
	}

	public static class TouchScreenKeyboard {
		public static bool hideInput { get; set; }
	}

	public static class GUI {
		public static GUISkin skin { get; set; }

		/// <summary>True when this frame's click lies in position.</summary>
		public static bool Button (Rect position, string text) {
			return Engine.click is Vector3 c && c.x >= position.x && c.x < position.x + position.width
				&& c.y >= position.y && c.y < position.y + position.height;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
