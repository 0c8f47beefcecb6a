// Stands in for the Unity engine: the player loop (frames, fixed steps, messages by reflection,
// Invoke, coroutines, Destroy), scene loading, and the host's side of it (the scene list, the
// set-up of each scene, input fed between frames, the event log).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs a fixed-step imitation of Unity's player loop, driven by the host through Load, Frame
	/// and Play. Each frame advances game time and then runs Start, FixedUpdate with physics steps,
	/// due invokes, Update, agent moves, coroutines, LateUpdate and OnGUI. After those it runs due
	/// destroys, async loads, input clearing and any scene load requested in that frame. Callbacks
	/// are found by name through cached reflection, and an exception from one goes to the event log
	/// instead of stopping the frame.
	/// </summary>
	public static class Engine
	{
		// Host: the scene names in build order, and the code that builds a scene's objects.
		public static List<string> scenes = new List<string>();
		public static Action<string> setUp;
		// Host: where event lines go, and every line written so far.
		public static TextWriter output = Console.Out;
		public static readonly List<string> lines = new List<string>();
		public static bool quit;
		internal const float frameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> created = new List<GameObject>();
		internal static bool loading;
		internal static int levelIndex = -1, frameCount;
		internal static string levelName = "";
		internal static float fixedTime;
		static string pendingScene;
		internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();

		internal class Invocation { internal MonoBehaviour owner; internal string method; internal float due; }
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Log(string kind, string text)
		{
			string line = "[" + kind + "] " + text;
			lines.Add(line);
			output.WriteLine(line);
		}

		// Host: every object that is not destroyed, in creation order.
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static string PathOf(GameObject g)
		{
			return g.tr.parentTr == null ? g.name : PathOf(g.tr.parentTr.go) + "/" + g.name;
		}

		// An object's name, or the end of its path when the name holds a '/'.
		internal static bool Matches(GameObject g, string name)
		{
			return g.name == name || (name.IndexOf('/') >= 0 && PathOf(g).EndsWith("/" + name));
		}

		// Host: an object by name or path, active or not; a whole path first.
		public static GameObject Named(string name)
		{
			foreach (GameObject g in objects) if (PathOf(g) == name) return g;
			foreach (GameObject g in objects) if (Matches(g, name)) return g;
			return null;
		}

		// Host: makes an object a prefab: out of the scene, only copied by Instantiate.
		public static GameObject Prefab(GameObject g)
		{
			Walk(g, x => { objects.Remove(x); created.Remove(x); });
			return g;
		}

		internal static void Walk(GameObject g, Action<GameObject> action)
		{
			action(g);
			foreach (Transform c in g.tr.children.ToArray()) Walk(c.go, action);
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters)) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException, m); return null; }
		}

		static void LogException(Exception e, MethodInfo m)
		{
			Log("error", e.GetType().Name + ": " + e.Message + " (" + m.DeclaringType.Name + "." + m.Name + ")");
		}

		internal static void Message(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			if (m != null) Call(c, m, null);
		}

		internal static void Message(Component c, string name, object arg)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 1) ?? FindMethod(c.GetType(), name, 0);
			if (m != null) Call(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.Parse(type, value.ToString());
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		// ---- life cycle ----

		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is MonoBehaviour) Message(c, "Awake");
			Behaviour b = c as Behaviour;
			if (!c.destroyed && c.go.activeInHierarchy && (b == null || b.enabled))
			{
				if (c is MonoBehaviour) Message(c, "OnEnable");
				c.EngineEnable();
			}
		}

		internal static void ActiveChanged(GameObject root, bool nowActive)
		{
			if (loading) return;
			Walk(root, g =>
			{
				if (g != root && !g.activeSelf) return;
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (nowActive)
					{
						if (!c.awoken) Wake(c);
						else if (b == null || b.enabled)
						{
							if (c is MonoBehaviour) Message(c, "OnEnable");
							c.EngineEnable();
						}
					}
					else if (c.awoken && b != null && b.enabled && c is MonoBehaviour)
					{
						Message(c, "OnDisable");
					}
				}
			});
		}

		static void EachBehaviour(string message)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && b.started && !b.destroyed && g.activeInHierarchy) Message(b, message);
				}
			}
		}

		static void RunStarts()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && b.awoken && !b.started && !b.destroyed && g.activeInHierarchy)
					{
						b.started = true;
						Message(b, "Start");
					}
				}
			}
		}

		// ---- Invoke and coroutines ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time });
		}

		static void RunInvokes()
		{
			List<Invocation> due = invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ToList();
			foreach (Invocation i in due)
			{
				if (!invokes.Remove(i) || i.owner.destroyed) continue;
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m == null) Log("error", "Invoke: no method " + i.method + " on " + i.owner.GetType().Name);
				else Call(i.owner, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.go.activeInHierarchy)
			{
				Log("error", "Coroutine couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Log("error", e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)"); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitingOn = y;
				c.frame = frameCount;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) c.until = Time.time + w.seconds;
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
				if (c.done || c.frame >= frameCount) continue;
				object w = c.waitingOn;
				bool ready = w is WaitForSeconds ? Time.time + 1e-5f >= c.until
					: w is AsyncOperation ? ((AsyncOperation)w).isDone
					: w is Coroutine ? ((Coroutine)w).done : true;
				if (ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Destroy and Instantiate ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			foreach (var d in destroys.Where(d => d.Value <= Time.time + 1e-5f).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				if (g.activeInHierarchy) g.SetActive(false);
				Walk(g, x =>
				{
					foreach (Component c in x.components.ToArray())
					{
						if (c.awoken && c is MonoBehaviour) Message(c, "OnDestroy");
						c.destroyed = true;
					}
					x.destroyed = true;
					objects.Remove(x);
				});
				if (g.tr.parentTr != null) g.tr.parentTr.children.Remove(g.tr);
				return;
			}
			Component comp = (Component)o;
			if (comp is Transform) return;
			Behaviour b = comp as Behaviour;
			if (comp is MonoBehaviour && comp.awoken)
			{
				if (b.enabled && comp.go.activeInHierarchy) Message(comp, "OnDisable");
				Message(comp, "OnDestroy");
			}
			comp.destroyed = true;
			comp.go.components.Remove(comp);
		}

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (var pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (place) { copy.tr.position = position; copy.tr.rotation = rotation; }
			if (!loading && copy.activeInHierarchy)
				Walk(copy, g => { if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Wake(c); });
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, (Transform)Activator.CreateInstance(source.tr.GetType(), true));
			g.tag = source.tag;
			g.layer = source.layer;
			g.activeSelf = source.activeSelf;
			map[source] = g;
			map[source.tr] = g.tr;
			foreach (Component c in source.components)
			{
				if (c == source.tr) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.tr.children)
			{
				GameObject cc = CloneTree(child.go, map);
				cc.tr.parentTr = g.tr;
				g.tr.children.Add(cc.tr);
			}
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map));
				}
			}
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string) return v;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) n.Add(CloneValue(x, map));
				return n;
			}
			// Any other class instance is shared between original and copy, where Unity gives the
			// copy its own instance of each serializable class; structs are still copied by value.
			return v;
		}

		// ---- scenes ----

		static bool InBuild(string name)
		{
			if (scenes.Contains(name)) return true;
			Log("error", "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return false;
		}

		internal static bool RequestLoad(string name)
		{
			Log("load", name);
			if (!InBuild(name)) return false;
			if (pendingScene == null) pendingScene = name;
			return true;
		}

		// Host: loads a scene at once, as the engine does at start-up; a scene not in the build is refused.
		public static bool Load(string name)
		{
			if (!InBuild(name)) return false;
			foreach (GameObject g in objects.ToArray())
				if (g.tr.parentTr == null && !g.keep && !g.destroyed) DestroyNow(g);
			levelName = name;
			levelIndex = scenes.IndexOf(name);
			Log("scene", name);
			loading = true;
			created.Clear();
			try { setUp(name); }
			finally { loading = false; }
			foreach (GameObject g in created.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) Wake(c);
			return true;
		}

		// ---- the frame ----

		public static void Frame()
		{
			if (quit) return;
			// Every frame lasts a fixed 1/30 s scaled by timeScale, not measured time. With the
			// default 0.02 fixed step, the first frame (t = 0.0333) runs one FixedUpdate and the
			// second (t = 0.0667) runs two.
			float dt = frameTime * Time.scale;
			Time.t += dt;
			Time.dt = dt;
			frameCount++;
			RunStarts();
			while (Time.scale > 0 && fixedTime + Time.fixedStep <= Time.t + 1e-5f)
			{
				fixedTime += Time.fixedStep;
				Time.dt = Time.fixedStep;
				EachBehaviour("FixedUpdate");
				Physics.Step(Time.fixedStep);
				Time.dt = dt;
			}
			RunStarts();
			// Due invokes run before Update, as the engine's do.
			RunInvokes();
			EachBehaviour("Update");
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (NavMeshAgent a in g.components.OfType<NavMeshAgent>().ToArray()) a.Move(dt);
			RunCoroutines();
			EachBehaviour("LateUpdate");
			GUI.inFrame = true;
			EachBehaviour("OnGUI");
			GUI.inFrame = false;
			RunDestroys();
			foreach (AsyncOperation op in asyncOps.ToArray())
			{
				// Progress grows by a quarter each frame instead of following a background load,
				// and once the operation reports done its scene is requested the way LoadLevel
				// requests one.
				op.progressValue = Math.Min(1f, op.progressValue + 0.25f);
				if (op.isDone) { asyncOps.Remove(op); RequestLoad(op.scene); }
			}
			Input.EndFrame();
			if (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				Load(s);
			}
		}

		// Host: plays frames for that much game time (real frames when time is stopped).
		public static void Play(float seconds)
		{
			int n = (int)Math.Round(seconds / frameTime);
			for (int i = 0; i < n && !quit; i++) Frame();
		}

		// Host: a fresh engine, as at the start of a run.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); asyncOps.Clear(); lines.Clear();
			pendingScene = null; quit = false; levelIndex = -1; levelName = ""; frameCount = 0; fixedTime = 0;
			Time.t = 0; Time.dt = 0; Time.scale = 1; Time.fixedStep = 0.02f;
			AudioListener.pause = false;
			Physics.touching.Clear();
			Input.Clear();
			PlayerPrefs.Reload();
			Random.InitState(1);
		}
	}

	public sealed class Time
	{
		internal static float t, dt, scale = 1f, fixedStep = 0.02f;
		public static float time { get { return t; } }
		public static float deltaTime { get { return dt; } }
		public static float fixedDeltaTime { get { return fixedStep; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public sealed class Application
	{
		public static int loadedLevel { get { return Engine.levelIndex; } }
		public static string loadedLevelName { get { return Engine.levelName; } }
		/// <summary>
		/// Always Android, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count) Engine.Log("error", "Scene index " + index + " is not in the build settings");
			else Engine.RequestLoad(Engine.scenes[index]);
		}
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation { scene = levelName };
			Engine.Log("load", levelName + " (async)");
			Engine.asyncOps.Add(op);
			return op;
		}
		public static void OpenURL(string url) { Engine.Log("url", url); }
		public static void Quit() { Engine.Log("quit", "application quit"); Engine.quit = true; }
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> values;

		/// <summary>
		/// Prefs live in a tab-separated text file named by PLAYERPREFS_FILE or else
		/// playerprefs.txt, not in Unity's platform store, and only int and string values are kept.
		/// </summary>
		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, object> V
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3) values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
					}
				return values;
			}
		}

		internal static void Reload() { values = null; }
		// Host: every key and value, for the prefs command.
		public static IEnumerable<KeyValuePair<string, object>> Entries { get { return V.OrderBy(p => p.Key, StringComparer.Ordinal); } }

		public static int GetInt(string key) { object v; return V.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return V.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static bool HasKey(string key) { return V.ContainsKey(key); }
		public static void SetInt(string key, int value) { V[key] = value; }
		public static void SetString(string key, string value) { V[key] = value; }
		public static void Save()
		{
			File.WriteAllLines(FilePath, V.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed 1920 by 1080 screen, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Engine.Log("log", message == null ? "Null" : message.ToString()); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct Touch
	{
		internal Vector2 pos;
		public Vector2 position { get { return pos; } }
	}

	public sealed class Input
	{
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static readonly HashSet<string> pressed = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		// Read by the project's own input reader (FPSInputManager).
		public static float GetAxis(string axisName) { float v; return held.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0f; }
		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }

		// Host: a key released, a touch, an input held from the next frame on.
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
		public static void AddTouch(float x, float y) { touches.Add(new Touch { pos = new Vector2(x, y) }); }
		public static void Hold(string name, float value)
		{
			if (value != 0f && GetAxis(name) == 0f) pressed.Add(name);
			held[name] = value;
		}

		internal static void EndFrame() { keysUp.Clear(); touches.Clear(); pressed.Clear(); }
		internal static void Clear() { EndFrame(); held.Clear(); }
	}

	public sealed class GUI
	{
		internal static bool inFrame;
		public static GUISkin skin { get; set; }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!inFrame) return false;
			for (int i = 0; i < Input.touchCount; i++)
			{
				Vector2 p = Input.GetTouch(i).position;
				// A button counts as pressed when any touch of this frame lies inside it, with the
				// touch's y flipped into GUI space: a touch at (100, 1000) tests the point (100,
				// 80). Unity instead reacts to mouse and touch events and returns true on release.
				if (position.Contains(new Vector2(p.x, Screen.height - p.y))) return true;
			}
			return false;
		}
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
