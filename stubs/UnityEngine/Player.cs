// Stand-in for the Unity player itself: the scene's object list, scene loading from the plain lists in
// Scenes/, the frame loop (Awake, Start, Update, coroutines, invokes, LateUpdate, OnGUI) and messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Timer { public MonoBehaviour target; public string method; public float due, repeat; }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float until; public WWW www; }

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Assembly> assemblies = new List<Assembly>();
		static readonly List<string> guiCaptions = new List<string>();
		static string pendingLoad, guiPress;

		public static TextWriter Output = Console.Out;
		public static string SceneName { get; private set; }
		public static int FrameCount { get; private set; }
		/// <summary>The OnGUI buttons drawn in the last frame.</summary>
		public static IList<string> GuiCaptions { get { return guiCaptions; } }

		/// <summary>The folder holding Scenes/ and Resources/: the environment variable GAME_ROOT, else the nearest folder above the program that has Scenes/.</summary>
		public static string ProjectRoot
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("GAME_ROOT");
				if (!string.IsNullOrEmpty(root)) return root;
				foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
						if (Directory.Exists(Path.Combine(d.FullName, "Scenes"))) return d.FullName;
				return Directory.GetCurrentDirectory();
			}
		}

		/// <summary>Makes the scripts of this assembly and of every assembly it references known to the scene loader.</summary>
		public static void Use(Assembly assembly)
		{
			if (assemblies.Contains(assembly)) return;
			assemblies.Add(assembly);
			foreach (AssemblyName n in assembly.GetReferencedAssemblies())
				if (!n.Name.StartsWith("System") && n.Name != "mscorlib" && n.Name != "netstandard") Use(Assembly.Load(n));
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in assemblies)
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		internal static void AddRoot(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
		internal static void RemoveRoot(GameObject g) { roots.Remove(g); }

		public static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r, all);
			return all;
		}
		static void Walk(GameObject g, List<GameObject> all)
		{
			if (g.destroyed) return;
			all.Add(g);
			foreach (Transform c in g.transform.children.ToArray()) Walk(c.gameObject, all);
		}

		/// <summary>An object by name, or by path ("a/b/c", or "/top/b" from a root object); inactive ones too.</summary>
		public static Transform FindPath(string path)
		{
			bool fromRoot = path.StartsWith("/");
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in fromRoot ? roots.Where(r => !r.destroyed) : AllObjects())
			{
				if (g.name != parts[0]) continue;
				Transform t = parts.Length == 1 ? g.transform : g.transform.Find(parts[1]);
				if (t != null) return t;
			}
			return null;
		}

		internal static Component Attach(GameObject g, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = g;
			g.components.Add(c);
			return c;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			foreach (Transform t in g.transform.children.ToArray()) AwakeTree(t.gameObject);
		}

		/// <summary>
		/// The object is marked destroyed at once, and for a GameObject so is its whole subtree,
		/// with no OnDestroy call; Unity defers destruction to the end of the frame and calls
		/// OnDestroy on each script.
		/// </summary>
		internal static void Destroy(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null) { o.destroyed = true; return; }
			foreach (GameObject d in AllUnder(g)) { d.destroyed = true; foreach (Component c in d.components) c.destroyed = true; }
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
		}

		static List<GameObject> AllUnder(GameObject g) { List<GameObject> l = new List<GameObject>(); Walk(g, l); return l; }

		/// <summary>
		/// Script fields are copied shallowly by MemberwiseClone, so a field pointing at an object
		/// inside the source still points there and lists are shared; Unity remaps such references
		/// to the copies, copies serialized lists and appends (Clone) to the copy's name.
		/// </summary>
		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			if (parent != null) { roots.Remove(copy); copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)clone.Invoke(c, null);
				cc.owner = copy;
				if (cc is MonoBehaviour) { ((MonoBehaviour)cc).awoken = false; ((MonoBehaviour)cc).started = false; }
				copy.components.Add(cc);
			}
			foreach (Transform t in source.transform.children) Clone(t.gameObject, copy.transform);
			return copy;
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the named method on one script if it has it; false when it has none.</summary>
		public static bool Call(MonoBehaviour b, string method, object value, bool hasValue)
		{
			MethodInfo m = Method(b.GetType(), method);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { hasValue ? value : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + method + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>SendMessage: every script on the object that has the method gets it.</summary>
		public static void Send(GameObject g, string method, object value, bool hasValue)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= Call((MonoBehaviour)c, method, value, hasValue);
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver on " + g.name + "!");
		}

		/// <summary>A physics message such as OnTriggerEnter, to both objects, each told of the other's collider.</summary>
		public static void Contact(GameObject a, GameObject b, string message)
		{
			bool collision = message.StartsWith("OnCollision");
			foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } })
			{
				object other = collision ? (object)new Collision { collider = pair[1].collider } : pair[1].collider;
				foreach (Component c in pair[0].components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && pair[0].activeInHierarchy) Call((MonoBehaviour)c, message, other, true);
			}
		}

		// ---- timers and coroutines ----

		internal static void AddTimer(MonoBehaviour b, string method, float delay, float repeat)
		{
			timers.Add(new Timer { target = b, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void CancelTimers(MonoBehaviour b, string method)
		{
			timers.RemoveAll(t => t.target == (object)b && (method == null || t.method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e)
		{
			Routine r = new Routine { owner = b };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			// The returned Coroutine is empty: yielding it from another coroutine only waits until
			// the next frame in Step, whereas Unity waits until the started coroutine finishes.
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				bool more;
				try { more = r.stack.Peek().MoveNext(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + r.owner.GetType().Name + "\n" + e.StackTrace); r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = r.stack.Peek().Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WWW) r.www = (WWW)y;
				return;
			}
			routines.Remove(r);
		}

		static bool Ready(Routine r)
		{
			if (r.www != null)
			{
				if (!r.www.isDone) return false;
				r.www = null;
			}
			return Time.time >= r.until;
		}

		// ---- the frame ----

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject r in roots.ToArray()) Live(r, l);
			return l;
		}
		static void Live(GameObject g, List<MonoBehaviour> l)
		{
			if (g.destroyed || !g.activeSelf) return;
			foreach (Component c in g.components) if (c is MonoBehaviour && !c.destroyed) l.Add((MonoBehaviour)c);
			foreach (Transform t in g.transform.children) Live(t.gameObject, l);
		}

		static void Each(List<MonoBehaviour> list, string method)
		{
			foreach (MonoBehaviour b in list)
				if (Method(b.GetType(), method) != null && !b.destroyed && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, method, null, false);
		}

		/// <summary>One frame: Start for new scripts, Update, invokes, coroutines, LateUpdate, OnGUI, then a pending scene load.</summary>
		public static void Frame()
		{
			FrameCount++;
			Time.Advance();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.enabled && !b.destroyed) { b.started = true; Call(b, "Start", null, false); }
			Each(live, "Update");
			foreach (Timer t in timers.ToArray())
			{
				if (Time.time < t.due || !timers.Contains(t)) continue;
				if (t.repeat < 0) timers.Remove(t); else t.due += Math.Max(t.repeat, Time.FrameSeconds);
				if (!t.target.destroyed) Call(t.target, t.method, null, false);
			}
			foreach (Routine r in routines.ToArray())
				if (!r.owner.destroyed && Ready(r)) Step(r);
				else if (r.owner.destroyed) routines.Remove(r);
			Each(live, "LateUpdate");
			guiCaptions.Clear();
			// OnGUI runs once a frame here; Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			Each(live, "OnGUI");
			guiPress = null;
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; Load(n); }
		}

		/// <summary>Presses the OnGUI button with this caption during the next frame.</summary>
		public static void PressGui(string caption) { guiPress = caption; }

		internal static bool GuiButton(string caption)
		{
			guiCaptions.Add(caption);
			if (guiPress != caption) return false;
			guiPress = null;
			return true;
		}

		internal static void RequestLoad(string name) { pendingLoad = name; }

		// ---- scenes ----

		/// <summary>Destroys the current scene and builds Scenes/NAME.txt: objects, their scripts and settings; then Awake.</summary>
		public static void Load(string name)
		{
			foreach (GameObject r in roots.ToArray()) Destroy(r);
			roots.Clear(); timers.Clear(); routines.Clear();
			SceneName = name;
			List<GameObject> built = SceneList.Build(name);
			foreach (GameObject g in built) if (g.transform.parent == null) AwakeTree(g);
		}
	}
}
