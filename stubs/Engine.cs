// Stand-in for the Unity engine's player loop, for the host that plays the engine's part (example/, tests/):
// one call runs one frame of the scene. Not part of Unity's API.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The objects of the scene being played, in the order they were made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>The mouse button that goes down or up in the next frame, -1 for none.</summary>
		public static int mouseDown = -1, mouseUp = -1;
		/// <summary>Set once a script has called Application.Quit.</summary>
		public static bool quit;
		internal static string level;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }
		class Repeating { public MonoBehaviour owner; public string method; public float next, rate; }
		class Doomed { public Object target; public float at; }
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Repeating> repeating = new List<Repeating>();
		static readonly List<Doomed> doomed = new List<Doomed>();

		/// <summary>A new object kept out of the scene: not found, not updated, its scripts not woken; its copies are in the scene.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Runs one frame of dt seconds; returns the name of the level a script loaded in it, after the scene is gone, or null.</summary>
		public static string Frame(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (Live(script) && !script.started)
				{
					script.started = true;
					script.Call("Start", null);
				}
			Call("FixedUpdate");
			Call("Update");
			foreach (Routine routine in routines.ToArray())
				if (Live(routine.owner) && routine.frame < Time.frameCount && Time.time >= routine.until) Step(routine);
			foreach (Repeating call in repeating.ToArray())
				if (repeating.Contains(call) && Live(call.owner) && Time.time >= call.next)
				{
					call.next += call.rate;
					call.owner.Call(call.method, null);
				}
			Call("OnGUI");
			foreach (Doomed item in doomed.ToArray())
				if (Time.time >= item.at && doomed.Remove(item)) Remove(item.target);
			routines.RemoveAll(routine => !routine.owner.gameObject.inScene);
			repeating.RemoveAll(call => !call.owner.gameObject.inScene);
			mouseDown = mouseUp = -1;
			string loaded = level;
			if (loaded != null) Clear();
			return loaded;
		}

		/// <summary>A new run: no scene, time at 0 and running.</summary>
		public static void Reset()
		{
			Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			quit = false;
			mouseDown = mouseUp = -1;
		}

		static void Clear()
		{
			foreach (GameObject go in scene) go.inScene = false;
			scene.Clear();
			routines.Clear();
			repeating.Clear();
			doomed.Clear();
			level = null;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				foreach (Component part in go.components)
					if (part is MonoBehaviour) scripts.Add((MonoBehaviour)part);
			return scripts;
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (Live(script)) script.Call(method, null);
		}

		static bool Live(Component part)
		{
			GameObject go = part.gameObject;
			return go.inScene && go.activeSelf && go.components.Contains(part);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = Time.frameCount;
		}

		internal static void Repeat(MonoBehaviour owner, string method, float time, float rate)
		{
			repeating.Add(new Repeating { owner = owner, method = method, next = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner) { repeating.RemoveAll(call => call.owner == owner); }

		internal static void Destroy(Object target, float delay)
		{
			if (target != null) doomed.Add(new Doomed { target = target, at = Time.time + delay });
		}

		static void Remove(Object target)
		{
			Component part = target as Component;
			if (part != null) part.gameObject.components.Remove(part);
			GameObject go = target as GameObject;
			if (go == null) return;
			go.inScene = false;
			scene.Remove(go);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return Engine.mouseDown == button; }
		public static bool GetMouseButtonUp(int button) { return Engine.mouseUp == button; }
	}

	public static class Application
	{
		/// <summary>The scene ends at the end of the frame, and Engine.Frame hands the level's name to the host.</summary>
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();
		/// <summary>From min up to max, max left out.</summary>
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>Nothing is drawn.</summary>
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
