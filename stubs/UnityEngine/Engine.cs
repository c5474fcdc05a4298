// Stand-in for the engine's player loop and services: the frame loop that a host drives (Engine),
// Time on a simulated clock, Application, Resources read from the build folder, Input fed by the host,
// in-memory PlayerPrefs and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float time;
			internal float repeat;
		}

		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingScene;
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// Host: scene builders by name, the build list (Application.LoadLevel's indices), errors reported by scripts.
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<string> BuildList = new List<string>();
		public static List<Exception> Errors = new List<Exception>();

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
		}

		// Host: a prefab, outside the scene, with no lifecycle until instantiated.
		public static GameObject MakeAsset(GameObject go)
		{
			go.transform.SetParent(null);
			go.asset = true;
			go.Refresh();
			return go;
		}

		// Host: loads a scene at once (as the player does for the first scene).
		public static void LoadScene(string name)
		{
			pendingScene = name;
			DoLoad();
		}

		// Host: forgets every object, timer and saved pref, and restarts the clock.
		public static void Reset()
		{
			foreach (var go in GameObject.all.ToArray()) DestroyNow(go);
			GameObject.all.Clear();
			MonoBehaviour.all.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			loads.Clear();
			touching.Clear();
			Errors.Clear();
			pendingScene = null;
			PlayerPrefs.DeleteAll();
			Time.Reset();
		}

		// Host: runs one frame of dt seconds (unscaled).
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			for (int pass = 0; pass < 10 && RunStarts(); pass++) { }
			Broadcast("Update");
			RunInvokes();
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			Broadcast("LateUpdate");
			// Trigger messages go out after LateUpdate for any two overlapping spheres; Unity
			// sends them in the physics step, and only when one side has a Rigidbody.
			CheckTriggers();
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			foreach (var op in loads.ToArray())
			{
				// Progress climbs a fixed 0.1 per frame, so an allowed load activates after about
				// nine frames; Unity's progress follows the real loading work.
				op.progress = Math.Min(0.9f, op.progress + 0.1f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					loads.Remove(op);
					op.progress = 1f;
					pendingScene = op.scene;
				}
			}
			if (pendingScene != null) DoLoad();
		}

		static bool RunStarts()
		{
			bool any = false;
			foreach (var mb in MonoBehaviour.all.ToArray())
				if (mb.onEnabled && !mb.started && !mb.destroyed)
				{
					mb.started = any = true;
					mb.Call("Start");
				}
			return any;
		}

		static void Broadcast(string message)
		{
			foreach (var mb in MonoBehaviour.all.ToArray())
				if (mb.onEnabled && mb.started && !mb.destroyed) mb.Call(message);
		}

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (var i in invokes)
					if (i.time <= Time.time && (next == null || i.time < next.time)) next = i;
				if (next == null) return;
				if (next.repeat > 0f) next.time += next.repeat;
				else invokes.Remove(next);
				if (next.owner) next.owner.Call(next.method);
				else invokes.Remove(next);
			}
		}

		internal static void Step(Coroutine c)
		{
			// The yielded value is ignored, so each yield resumes one frame later; Unity honours
			// yield instructions such as waiting for seconds.
			if (!c.routine.MoveNext()) c.done = true;
		}

		static void CheckTriggers()
		{
			var colliders = new List<Collider>();
			foreach (var go in GameObject.all)
				if (go.inScene && go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is Collider) colliders.Add((Collider)c);
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (!touching.Remove(pair)) Touch(a, b, "OnTriggerEnter");
				}
			foreach (var pair in touching)
				if (pair.Key && pair.Value && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy)
					Touch(pair.Key, pair.Value, "OnTriggerExit");
			touching = now;
		}

		static void Touch(Collider a, Collider b, string message)
		{
			foreach (var c in a.gameObject.components.ToArray())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(message, b, true);
			foreach (var c in b.gameObject.components.ToArray())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(message, a, true);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			if (go == null && o is Transform) go = ((Transform)o).gameObject;
			if (go != null)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray())
					if (!(c is Transform)) DestroyNow(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = go.transform.destroyed = true;
				GameObject.all.Remove(go);
				return;
			}
			var mb = o as MonoBehaviour;
			if (mb != null)
			{
				if (mb.onEnabled)
				{
					mb.onEnabled = false;
					mb.Call("OnDisable");
				}
				if (mb.awoken) mb.Call("OnDestroy");
				MonoBehaviour.all.Remove(mb);
			}
			o.destroyed = true;
			if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
		}

		static void DoLoad()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (var go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
			touching.Clear();
			Time.LevelLoaded();
			Scenes[name]();
		}
	}

	public static class Time
	{
		static float levelLoadTime;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static float timeScale = 1f;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void LevelLoaded() { levelLoadTime = time; }
		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		// Set by the host: true when it plays the editor's part.
		public static bool isEditor;
		public static SystemLanguage systemLanguage
		{
			// Only Russian or English come back, taken from the UI culture; Unity reports the
			// device language from its full list.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}
		public static bool isLoadingLevel { get { return Engine.pendingScene != null; } }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(Engine.BuildList[index]); }
	}

	// A Resources folder is copied beside the build; its text files load as TextAssets by name.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only .txt files load, as TextAssets, and any other T gives null; Unity loads every
			// asset type.
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		// Host: the key is down (and held) in the next frame and comes up in the frame after.
		public static void Press(KeyCode key) { pressed.Add(key); }
		internal static void BeginFrame()
		{
			up = held;
			held = pressed;
			down = new HashSet<KeyCode>(pressed);
			pressed = new HashSet<KeyCode>();
		}
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the process and Save does nothing, whereas Unity
		/// writes prefs to persistent storage.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The load happens at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName };
			Engine.loads.Add(op);
			return op;
		}
	}
}
