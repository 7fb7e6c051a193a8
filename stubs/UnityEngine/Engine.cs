// Stand-in for the Unity engine, written for this project: not Unity's code.
// The player loop (frames, timers, coroutines, scene loads), Time, Input and SceneManager, and the
// host side that the example and the tests use: register scenes, boot, run frames, set input.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static bool building;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static int? pending;
		internal static Scene active;

		internal class Timer { public MonoBehaviour owner; public string method; public float due; public int frame; }

		/// <summary>The live objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.FindAll(go => go); } }

		public static void AddScene(int buildIndex, string name, Action build) { scenes[buildIndex] = (name, build); }

		/// <summary>Starts the program afresh: nothing kept, time and input reset, scene 0 loaded.</summary>
		public static void Boot()
		{
			foreach (GameObject go in objects) go.Kill();
			Time.timeScale = 1;
			Time.time = Time.realtime = 0;
			Time.frameCount = 0;
			PlayerPrefs.ints.Clear();
			Application.quitRequested = false;
			Input.Clear();
			Load(0);
		}

		internal static void Request(int buildIndex)
		{
			if (!scenes.ContainsKey(buildIndex)) throw new ArgumentException("Scene " + buildIndex + " is not in the build");
			pending = buildIndex;
		}

		internal static int IndexOf(string name)
		{
			foreach (var s in scenes) if (s.Value.name == name) return s.Key;
			throw new ArgumentException("Scene '" + name + "' is not in the build");
		}

		static void Load(int buildIndex)
		{
			foreach (GameObject go in objects) if (!go.transform.root.gameObject.kept) go.Kill();
			objects.RemoveAll(go => !go);
			behaviours.RemoveAll(m => !m);
			routines.RemoveAll(r => !r.owner);
			timers.RemoveAll(t => !t.owner);
			active = new Scene(scenes[buildIndex].name, buildIndex);
			int first = objects.Count;
			building = true;
			try { scenes[buildIndex].build(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour m) m.Enable();
		}

		/// <summary>One frame: Start, Update, due Invokes, coroutines, then a requested scene load.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			// Time.deltaTime is a fixed 0.02 seconds times timeScale here, whereas Unity measures
			// the real time elapsed since the previous frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtime += FrameTime;
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m.Live && !m.started) { m.started = true; m.Call("Start"); }
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m.Live && m.started) m.Call("Update");
			foreach (Timer t in timers.ToArray())
				if (t.owner && t.frame < Time.frameCount && Time.time >= t.due) { timers.Remove(t); t.owner.Call(t.method); }
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && r.owner && r.frame < Time.frameCount && Time.time >= r.scaledUntil && Time.realtime >= r.realUntil) Step(r);
			Input.Clear();
			if (pending.HasValue) { int index = pending.Value; pending = null; Load(index); }
		}

		/// <summary>Runs frames for that many seconds of frame time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
		}

		public static void PressKey(KeyCode key) { Input.key = key; }

		public static void Touch(TouchPhase phase, float x, float y)
		{
			Input.touch = new Touch { phase = phase, position = new Vector2(x, y) };
			Input.touchCount = 1;
			if (phase == TouchPhase.Moved) Input.mousePosition = new Vector3(x, y, 0);
		}

		internal static Coroutine Begin(MonoBehaviour owner, string tag, IEnumerator body)
		{
			Coroutine r = new Coroutine { owner = owner, tag = tag, body = body };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			r.frame = Time.frameCount;
			if (!(Guard(() => r.body.MoveNext()) is bool more && more) || r.done) { r.done = true; routines.Remove(r); return; }
			object wait = r.body.Current;
			r.scaledUntil = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.realUntil = wait is WaitForSecondsRealtime rt ? Time.realtime + rt.seconds : 0;
		}

		/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
		public static object Guard(Func<object> call)
		{
			try { return call(); }
			catch (Exception e) { Console.WriteLine("Exception: " + e); return null; }
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float time { get; internal set; }
		internal static float realtime;
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// KeyCode has only None and Escape here, whereas Unity's enum lists every key, so "key"
	/// commands can parse only these two.
	/// </summary>
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Input set by the host for one frame.</summary>
	public static class Input
	{
		internal static KeyCode key;
		internal static Touch touch;
		public static int touchCount { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode code) { return key == code; }
		/// <summary>
		/// The index is ignored and the single host-set touch is returned, whereas Unity returns
		/// the touch at that index and throws for an index out of range.
		/// </summary>
		public static Touch GetTouch(int index) { return touch; }
		internal static void Clear() { key = KeyCode.None; touchCount = 0; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
		public int buildIndex { get; }
		public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.Request(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Engine.Request(Engine.IndexOf(sceneName)); }
		public static Scene GetActiveScene() { return Engine.active; }
	}
}
