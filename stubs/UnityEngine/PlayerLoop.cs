// Stand-in for the Unity engine's player loop, levels, Time and Application. The host registers a builder per
// level, loads one and runs frames: each frame advances time by 0.02 s x Time.timeScale and calls Start,
// FixedUpdate (not while time stands still), physics contacts, Update, due Invokes and coroutines, then
// LateUpdate; a requested level loads at the end of the frame. Messages are found by name, whatever their access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// These are fixed values here, whereas Unity takes the product name and data path from the
		/// project and the platform.
		/// </summary>
		public static string productName = "Game";
		public static string dataPath = "/Game/Assets";
		public static bool isQuitting { get; internal set; }

		public static AsyncOperation LoadLevelAsync(int index) { PlayerLoop.pendingLevel = index; return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(PlayerLoop.levels.First(l => l.Value.Key == name).Key); }
		/// <summary>
		/// This prints a line instead of opening anything, so callers can read the address back
		/// from the console.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[Application] open " + url); }
		/// <summary>
		/// Quitting only sets a flag: Run stops before its next frame, but Frame itself keeps
		/// working, whereas in Unity the application shuts down.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); isQuitting = true; }
	}

	public static class PlayerLoop
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static int? pendingLevel;
		static int building;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; public int resumeFrame; }
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();

		public static void RegisterLevel(int index, string name, Action build) { levels[index] = new KeyValuePair<string, Action>(name, build); }

		// Unloads every object not kept by DontDestroyOnLoad, builds the level, then wakes its objects.
		public static void LoadLevel(int index)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Destroy(go);
			Application.loadedLevelName = levels[index].Key;
			building++;
			try { levels[index].Value(); }
			finally { building--; }
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) ActiveChanged(go, true);
		}

		// Destroys every object and forgets pending calls, for a fresh start; frames go on being counted.
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) Destroy(go);
			invocations.Clear();
			routines.Clear();
			pendingLevel = null;
			Time.now = 0;
			Time.timeScale = 1;
			Application.isQuitting = false;
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			StartAll();
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step();
			}
			StartAll();
			Each("Update");
			RunInvocations();
			RunRoutines();
			Each("LateUpdate");
			if (pendingLevel.HasValue) LoadLevel(pendingLevel.Value);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !Application.isQuitting; n--) Frame();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
				.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void StartAll()
		{
			foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
			{
				if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
				if (b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
		}

		internal static object Send(object target, string message, params object[] args)
		{
			string key = target.GetType().FullName + "." + message;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				// A message must declare exactly as many parameters as are passed. An
				// OnCollisionEnter declared without its Collision is therefore never called,
				// though Unity accepts that form.
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		// Awake and OnEnable for a behaviour added to an active object outside a level build.
		internal static void Wake(Behaviour b)
		{
			if (building > 0 || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled && !b.gameObject.destroyed) Send(b, "OnEnable");
		}

		// Awake (the first time) and OnEnable, or OnDisable, for the object and its active children.
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building > 0) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (go.activeInHierarchy != nowActive) break;
				if (nowActive && !b.awoken) Wake(b);
				else if (b.awoken && b.enabled) Send(b, nowActive ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
		}

		internal static void Destroy(GameObject go)
		{
			if (go.destroyed) return;
			bool wasActive = go.activeInHierarchy;
			// No OnDestroy message is sent here, unlike Unity; behaviours get only OnDisable, and
			// only if the object was active.
			go.destroyed = true;
			if (wasActive) ActiveChanged(go, false);
			foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static GameObject Instantiate(GameObject original)
		{
			building++;
			GameObject copy;
			try { copy = Copy(original, null); }
			finally { building--; }
			copy.name = original.name + "(Clone)";
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			Transform t = copy.transform;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			if (parent != null) { parent.children.Add(t); t.parentTransform = parent; }
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component clone = c.Copy();
				clone.gameObject = copy;
				if (clone is Behaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, t);
			return copy;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, due = Time.now + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.owner == owner && i.method == method);
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.ToList())
			{
				if (i.owner.gameObject.destroyed) { invocations.Remove(i); continue; }
				if (i.due > Time.now + 1e-6 || !invocations.Contains(i)) continue;
				if (i.rate > 0) i.due += i.rate; else invocations.Remove(i);
				Send(i.owner, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs the routine to its next yield; false once it has ended.
		static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			// Only WaitForSeconds is understood here. Any other yielded value, a nested coroutine
			// included, waits just one frame, whereas Unity waits for the nested routine to
			// finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait != null ? Time.now + wait.seconds : 0;
			r.resumeFrame = wait != null ? 0 : Time.frameCount + 1;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (Time.frameCount >= r.resumeFrame && Time.now + 1e-6 >= r.resumeAt && !Step(r)) routines.Remove(r);
			}
		}
	}
}
