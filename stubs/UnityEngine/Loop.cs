// Stand-in for the engine's player loop, time, input and coroutines (UnityEngine); not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances exactly this much time, unlike Unity, where frame length follows
		/// the real clock.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		public static event Action Resetting;
		public static event Action<float> TweenStep;

		internal sealed class Invocation { internal MonoBehaviour owner; internal string method; internal double due; internal float repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		internal static AsyncOperation pendingOp;
		static bool building;
		internal static double time, fixedTime;
		internal static int frame;
		internal static bool inFixed;
		static string persistentDataPath = Path.Combine(Path.GetTempPath(), "engine-persistent-data");
		static string resourcesPath;

		public static string ActiveScene { get; private set; } = "";
		public static string PersistentDataPath { get { return persistentDataPath; } set { persistentDataPath = value; } }
		public static string ResourcesPath { get { return resourcesPath ?? (resourcesPath = FindResources()); } }

		static string FindResources()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "src", "Resources");
					if (Directory.Exists(p)) return p;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "src", "Resources");
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}
		public static bool HasScene(string name) { return name != null && scenes.ContainsKey(name); }

		public static void LoadScene(string name)
		{
			if (!HasScene(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		public static IEnumerable<GameObject> RootObjects() { return objects.Where(g => !g.destroyed && g.transform.parent is null).ToList(); }

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			Coroutines.all.Clear();
			Physics2D.contacts.Clear();
			pendingScene = null;
			pendingOp = null;
			building = false;
			time = fixedTime = 0;
			frame = 0;
			Time.deltaTime = 0f;
			ActiveScene = "";
			Input.Clear();
			QualitySettings.level = 5;
			Resetting?.Invoke();
		}

		public static void Run(float seconds)
		{
			double end = time + seconds;
			while (time < end - 1e-6) Step();
		}

		public static void Step()
		{
			if (pendingScene != null) DoLoad();
			frame++;
			time += FrameTime;
			Time.deltaTime = FrameTime;
			StartPhase();
			// Since frames are fixed at 1/60 s and fixed steps at 0.02 s, six frames hold five
			// fixed steps: the frame at 0.0167 s runs none, and those at 0.0333, 0.05, 0.0667,
			// 0.0833 and 0.1 s run one each.
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-7)
			{
				fixedTime += Time.fixedDeltaTime;
				inFixed = true;
				StartPhase();
				ForEachBehaviour(mb => Messages.Call(mb, "FixedUpdate", null, false));
				Physics2D.Simulate(Time.fixedDeltaTime);
				inFixed = false;
			}
			ForEachBehaviour(mb => Messages.Call(mb, "Update", null, false));
			RunInvokes();
			Coroutines.Tick();
			TweenStep?.Invoke(FrameTime);
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (!c.destroyed && c.awoken && c.IsEnabled) c.OnEngineFrame(FrameTime);
			ForEachBehaviour(mb => Messages.Call(mb, "LateUpdate", null, false));
			foreach (var d in destroys.ToArray())
				if (d.due <= time + 1e-7)
				{
					destroys.Remove(d);
					DestroyNow(d.obj);
				}
			Input.EndFrame();
		}

		static void ForEachBehaviour(Action<MonoBehaviour> call)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
						if (!mb.destroyed && mb.started && mb.enabled && g.activeInHierarchy) call(mb);
		}

		static void StartPhase()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
						if (!mb.destroyed && mb.awoken && !mb.started && mb.enabled && g.activeInHierarchy)
						{
							mb.started = true;
							Messages.Call(mb, "Start", null, false);
						}
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > time + 1e-7) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat > 0f) i.due += i.repeat;
				else invokes.Remove(i);
				if (!Messages.Call(i.owner, i.method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });
		}

		static void DoLoad()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = null;
			pendingOp = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent is null && !g.keep) DestroyNow(g);
			destroys.RemoveAll(d => d.obj.destroyed);
			ActiveScene = name;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (!(c is MonoBehaviour)) Enter(c, false);
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent is null) Awaken(g);
			if (op != null) op.isDone = true;
		}

		internal static void Created(GameObject go)
		{
			if (!building) Awaken(go);
		}

		internal static void ComponentsAdded(GameObject go, List<Component> added)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in added) Enter(c, false);
		}

		static void Awaken(GameObject root)
		{
			foreach (GameObject g in root.Tree(false))
				foreach (Component c in g.components.ToArray())
					if (!c.awoken && g.activeInHierarchy) Enter(c, false);
		}

		static void Enter(Component c, bool reenable)
		{
			if (c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour mb) Messages.Call(mb, "Awake", null, false);
			}
			else if (!reenable) return;
			if (c.IsEnabled && !c.destroyed && c.gameObject.activeInHierarchy) EnableChanged(c, true);
		}

		internal static void EnableChanged(Component c, bool on)
		{
			c.OnEngineEnable(on);
			if (c is MonoBehaviour mb) Messages.Call(mb, on ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void ChangeActivation(GameObject go, Action change)
		{
			var before = go.Tree(true).ToDictionary(g => g, g => g.activeInHierarchy);
			change();
			foreach (GameObject g in before.Keys)
			{
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				if (before[g] && !now) Leave(g);
				else if (!before[g] && now && !building)
					foreach (Component c in g.components.ToArray())
						if (g.activeInHierarchy) Enter(c, true);
			}
		}

		static void Leave(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c.awoken && c.IsEnabled && !c.destroyed) EnableChanged(c, false);
			Coroutines.StopOwnedBy(g);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (!destroys.Any(d => ReferenceEquals(d.obj, obj) && d.due <= time + delay)) destroys.Add((obj, time + delay));
		}

		/// <summary>
		/// A Transform passed here destroys its whole GameObject, whereas Unity refuses to destroy
		/// a Transform and logs an error.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = go.Tree(true).ToList();
				if (go.activeInHierarchy)
					foreach (GameObject g in tree) if (g.activeInHierarchy) Leave(g);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c.awoken && !c.destroyed) Destroyed(c);
				go.transform.SetParentRaw(null, false);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) Forget(c);
					objects.Remove(g);
				}
			}
			else if (obj is Transform t)
				DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				if (c.awoken && c.IsEnabled && c.gameObject.activeInHierarchy) EnableChanged(c, false);
				if (c.awoken) Destroyed(c);
				c.gameObject.components.Remove(c);
				Forget(c);
			}
			else obj.destroyed = true;
		}

		static void Destroyed(Component c)
		{
			c.OnEngineDestroy();
			if (c is MonoBehaviour mb) Messages.Call(mb, "OnDestroy", null, false);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				invokes.RemoveAll(i => i.owner == (object)mb);
				foreach (Coroutine co in Coroutines.all.Where(co => co.owner == (object)mb).ToList()) co.Stop();
			}
		}
	}

	public static class Time
	{
		static float frameDelta;
		public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
		public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : frameDelta; } internal set { frameDelta = value; } }
		/// <summary>
		/// Always 0.02 s and read-only, unlike Unity, where fixedDeltaTime can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		static Vector3 mouse;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Always 0 here; Unity reports the number of current touches.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static void SetMousePosition(Vector3 position) { mouse = position; }
		public static void SetMouseButton(int button, bool isHeld)
		{
			if (held[button] == isHeld) return;
			held[button] = isHeld;
			if (isHeld) down[button] = true; else up[button] = true;
		}
		public static void SetKey(KeyCode key, bool isHeld)
		{
			if (isHeld && keys.Add(key)) keysDown.Add(key);
			if (!isHeld) keys.Remove(key);
		}

		internal static void EndFrame()
		{
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
		}
		internal static void Clear()
		{
			EndFrame();
			Array.Clear(held, 0, 3);
			keys.Clear();
			mouse = Vector3.zero;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal double resumeAt;
		internal int lastFrame;

		internal void Stop()
		{
			done = true;
			Coroutines.all.Remove(this);
		}
	}

	static class Coroutines
	{
		internal static readonly List<Coroutine> all = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			all.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = Engine.frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more) { Finish(c); return; }
			object y = c.routine.Current;
			c.wait = y;
			if (y is WaitForSeconds w) c.resumeAt = Engine.time + w.seconds;
			else if (y is IEnumerator e) c.wait = Start(c.owner, e);
		}

		static void Finish(Coroutine c)
		{
			c.Stop();
			foreach (Coroutine w in all.ToArray())
				if (w.wait == c && !w.done && !w.owner.destroyed && w.owner.gameObject.activeInHierarchy) Advance(w);
		}

		static bool Ready(Coroutine c)
		{
			if (c.done || c.lastFrame == Engine.frame) return false;
			switch (c.wait)
			{
				case WaitForSeconds _: return Engine.time >= c.resumeAt - 1e-7;
				case Coroutine w: return w.done;
				case AsyncOperation op: return op.isDone;
				// Any other yielded value, null included, resumes at the next frame's tick; Unity
				// instead resumes WaitForFixedUpdate after physics and WaitForEndOfFrame at frame
				// end.
				default: return true;
			}
		}

		internal static void Tick()
		{
			foreach (Coroutine c in all.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
				if (Ready(c)) Advance(c);
			}
		}

		internal static void StopOwnedBy(GameObject g)
		{
			foreach (Coroutine c in all.Where(c => c.owner.gameObject == (object)g).ToList()) c.Stop();
		}
	}
}
