// Stand-in for the Unity player loop: the host's side of the engine stand-in. It builds the scenes
// that a host registers, runs frames (Start, Update, Invoke, coroutines, end-of-frame destroys and
// scene loads) and delivers contacts, pause and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
		}

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static double time;
		internal static bool building;
		static int frameCount;
		static string sceneToLoad;
		static AsyncOperation loading;

		// The live objects of the scene, in the order they were made.
		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				GameObject root = go;
				while (root.transform.parent is object) root = root.transform.parent.gameObject;
				if (!root.kept) DestroyNow(go);
			}
			int first = objects.Count;
			building = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.Skip(first).Where(go => go.transform.parent is null && go.activeInHierarchy).ToArray())
			{
				Activate(go, true);
			}
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frameCount++;
			MonoBehaviour[] live = Live().ToArray();
			foreach (MonoBehaviour m in live.Where(m => !m.started && Running(m)))
			{
				m.started = true;
				if (Send(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
			}
			foreach (MonoBehaviour m in live.Where(Running))
			{
				Send(m, "Update");
			}
			foreach (Pending p in invokes.Where(p => time >= p.due - 1e-6).ToArray())
			{
				invokes.Remove(p);
				if (p.owner) Send(p.owner, p.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				routines.Remove(r);
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) continue;
				bool ready = r.wait is WaitForSeconds ? time >= r.until - 1e-6
					: r.wait is AsyncOperation op ? op.isDone : frameCount > r.frame;
				if (ready) Step(r);
				else routines.Add(r);
			}
			foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
			destroyQueue.Clear();
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
				loading.isDone = true;
			}
		}

		// OnCollisionEnter on a's components, with b as the other object; only live objects touch.
		public static void Collide(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy) return;
			foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnCollisionEnter", new Collision(b));
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour m in Live().ToArray()) Send(m, "OnApplicationPause", paused);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour m in Live().ToArray()) Send(m, "OnApplicationQuit");
		}

		// Forgets every object, scene, timer and score, for a fresh start.
		public static void Reset()
		{
			foreach (Object o in objects.SelectMany(go => go.components).Concat<Object>(objects)) o.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			scenes.Clear();
			time = 0;
			frameCount = 0;
			sceneToLoad = null;
			Screen.SetResolution(1080, 1920, true);
			Social.Reset();
		}

		internal static AsyncOperation LoadLevelAsync(string name)
		{
			sceneToLoad = name;
			return loading = new AsyncOperation();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(Running);
		}

		static bool Running(MonoBehaviour m)
		{
			return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
		}

		// Engine messages log what they throw and the frame goes on, as in Unity.
		static object Send(MonoBehaviour m, string method, object arg = null)
		{
			try
			{
				m.Call(method, arg, out object result);
				return result;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return null;
			}
		}

		internal static void Enable(MonoBehaviour m)
		{
			if (!m.awoken)
			{
				m.awoken = true;
				Send(m, "Awake");
			}
			if (m.enabled && !m.destroyed) Send(m, "OnEnable");
		}

		internal static void Activate(GameObject go, bool on)
		{
			if (building) return;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (on) Enable(m);
				else if (m.enabled) Send(m, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.active && !child.gameObject.destroyed) Activate(child.gameObject, on);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Activate(go, false);
			go.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent = null;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time,
		// AsyncOperation its end.
		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.wait = r.body.Current;
			r.frame = frameCount;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
			routines.Add(r);
		}
	}
}
