// Stand-in for the Unity engine (UnityEngine core): the player loop the host drives (scene load, frames, messages, clones, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 0.05f;
		public static TextWriter Output = Console.Out;
		public static bool quitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<Type> coreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
		static bool loading;
		static int frame;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			loading = false;
			frame = 0;
			Time.now = 0;
			Time.timeScale = 1;
			Time.deltaTime = FrameStep;
			Input.Clear();
			PlayerPrefs.Drop();
			EventSystem.current = null;
			quitRequested = false;
		}

		public static void BeginScene() => loading = true;

		public static void EndScene()
		{
			loading = false;
			foreach (var go in objects.ToArray())
				if (IsLive(go)) Activate(go, false);
		}

		public static GameObject NewPrefab(string name) => new GameObject(name) { template = true };

		public static IEnumerable<GameObject> Live => objects.Where(g => !g.destroyed && !g.IsTemplate).ToList();

		public static GameObject Find(string name, int n = 0) => Live.Where(g => g.name == name && g.activeInHierarchy).Skip(n).FirstOrDefault();

		public static void MouseDown(GameObject go) => Mouse(go, "OnMouseDown", ScreenPoint(go));
		public static void MouseUp(GameObject go) => Mouse(go, "OnMouseUp", ScreenPoint(go));
		public static void MouseDrag(GameObject go, Vector3 screenPosition) => Mouse(go, "OnMouseDrag", screenPosition);

		static Vector3 ScreenPoint(GameObject go)
		{
			var cam = Camera.main;
			return cam is null ? Input.mousePosition : cam.WorldToScreenPoint(go.transform.position);
		}

		/// <summary>
		/// Sends the mouse message whether or not the object has a collider; Unity sends
		/// OnMouseDown and its kin only to objects with a collider that the pointer hits.
		/// </summary>
		static void Mouse(GameObject go, string message, Vector3 screenPosition)
		{
			Input.SetMousePosition(screenPosition);
			if (IsLive(go)) SendAll(go, message);
		}

		// The player closed the game (Application.Quit, or the host's run ended): each running script hears OnApplicationQuit.
		public static void Quit()
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour m && m.running && !m.destroyed) Send(m, "OnApplicationQuit");
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4); n > 0; n--) Frame();
		}

		public static void Frame()
		{
			frame++;
			var list = components.ToArray();
			foreach (var c in list)
				if (c is MonoBehaviour m && m.running && !m.started)
				{
					m.started = true;
					Send(m, "Start");
				}

			// Moves bodies by velocity only, once per frame, with no gravity, drag or collision
			// response and no FixedUpdate message, all of which Unity applies.
			foreach (var c in list)
				if (c is Rigidbody2D rb && !rb.destroyed && IsLive(rb.go))
					rb.transform.position += new Vector3(rb.velocity.x, rb.velocity.y) * Time.deltaTime;

			Triggers(list);

			// Only Update is sent each frame; Unity also sends LateUpdate, which scripts here
			// never receive.
			foreach (var c in list)
				if (c is MonoBehaviour m && m.running && m.started && !m.destroyed) Send(m, "Update");

			foreach (var inv in invokes.ToArray())
			{
				if (inv.owner.destroyed) invokes.Remove(inv);
				else if (Time.now + 1e-6 >= inv.due)
				{
					if (inv.repeat < 0) invokes.Remove(inv);
					else inv.due += inv.repeat;
					Call(inv.owner, inv.method);
				}
			}

			foreach (var co in coroutines.ToArray()) if (Ready(co, false)) Step(co);
			foreach (var co in coroutines.ToArray()) if (Ready(co, true)) Step(co);
			coroutines.RemoveAll(co => co.done || co.stopped);

			var due = destroys.FindAll(d => Time.now + 1e-6 >= d.due);
			destroys.RemoveAll(d => Time.now + 1e-6 >= d.due);
			foreach (var d in due) DestroyNow(d.obj);
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);

			// The clock advances by exactly FrameStep times Time.timeScale each frame, where
			// Unity's deltaTime follows real time.
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.EndFrame();
		}

		internal static bool IsLive(GameObject go) => !go.destroyed && go.activeInHierarchy && !go.IsTemplate;

		static bool ShouldRun(MonoBehaviour m) => !loading && !m.dying && !m.destroyed && m.enabled && IsLive(m.go);

		// Awake (first time only) then OnEnable/OnDisable of go's scripts, then of its children.
		internal static void Activate(GameObject go, bool deep)
		{
			if (loading) return;
			var list = go.components.ToArray();
			foreach (var c in list)
				if (c is MonoBehaviour m && !m.awoken && ShouldRun(m))
				{
					m.awoken = true;
					Send(m, "Awake");
				}
			foreach (var c in list)
				if (c is MonoBehaviour m) Sync(m);
			if (deep)
				foreach (var t in go.tr.children.ToArray()) Activate(t.go, true);
		}

		internal static void Sync(MonoBehaviour m)
		{
			if (loading) return;
			bool run = ShouldRun(m);
			if (run && !m.awoken)
			{
				m.awoken = true;
				Send(m, "Awake");
				run = ShouldRun(m);
			}
			if (run && !m.running)
			{
				m.running = true;
				Send(m, "OnEnable");
			}
			else if (!run && m.running)
			{
				m.running = false;
				Send(m, "OnDisable");
			}
			if (!run && (m.dying || !m.go.activeInHierarchy))
				StopCoroutines(m);
		}

		internal static void StopCoroutines(MonoBehaviour m)
		{
			foreach (var co in coroutines)
				if (ReferenceEquals(co.owner, m)) co.stopped = true;
		}

		/// <summary>
		/// Every live enabled collider counts as a circle (non-circle types have radius 0), and a
		/// newly overlapping pair gets OnTriggerEnter2D with no isTrigger or Rigidbody2D check;
		/// Unity needs a trigger collider and at least one Rigidbody2D in the pair, and also sends
		/// Stay and Exit messages, which this never sends.
		/// </summary>
		static void Triggers(Component[] list)
		{
			var cols = list.OfType<Collider2D>().Where(c => c.enabled && !c.destroyed && IsLive(c.go)).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var entered = new List<(Collider2D a, Collider2D b)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					var d = a.transform.position - b.transform.position;
					if (a.go == b.go || Math.Sqrt(d.x * d.x + d.y * d.y) >= a.Radius + b.Radius) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				if (IsLive(a.go)) SendAll(a.go, "OnTriggerEnter2D", b);
				if (IsLive(b.go)) SendAll(b.go, "OnTriggerEnter2D", a);
			}
		}

		// Messages: private methods found by name, also in base classes; exceptions are logged like Unity's.
		static MethodInfo Method(Type type, string name, int argc)
		{
			if (!methods.TryGetValue((type, name, argc), out var found))
			{
				for (var t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == argc);
				methods[(type, name, argc)] = found;
			}
			return found;
		}

		static object Call(MonoBehaviour m, string name, params object[] args)
		{
			var mi = Method(m.GetType(), name, args.Length);
			try
			{
				return mi?.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		static void Send(MonoBehaviour m, string name, params object[] args)
		{
			if (Call(m, name, args) is IEnumerator routine) StartCoroutine(m, routine);
		}

		static void SendAll(GameObject go, string name, params object[] args)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) Send(m, name, args);
		}

		static void LogException(Exception e)
		{
			var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Output.WriteLine(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at + ")"));
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + time, repeat = repeat });

		// Coroutines: run to the first yield at once, then resumed by Frame.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.destroyed || !IsLive(owner.go))
			{
				Output.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done || co.stopped) return false;
			if (co.owner.destroyed)
			{
				co.stopped = true;
				return false;
			}
			switch (co.wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case Coroutine _: return false;
				case WaitForSeconds _: return !endOfFrame && co.frame < frame && Time.now + 1e-6 >= co.until;
				case WWW www: return !endOfFrame && co.frame < frame && www.isDone;
				default: return !endOfFrame && co.frame < frame;
			}
		}

		static void Step(Coroutine co)
		{
			while (!co.stopped)
			{
				bool more;
				try
				{
					more = co.routine.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					more = false;
				}
				if (co.stopped) return;
				if (!more)
				{
					co.done = true;
					if (co.waiter != null && co.waiter.wait == co) Step(co.waiter);
					return;
				}
				co.wait = co.routine.Current;
				co.frame = frame;
				if (co.wait is WaitForSeconds s) co.until = Time.now + s.seconds;
				if (!(co.wait is Coroutine child)) return;
				if (!child.done)
				{
					child.waiter = co;
					return;
				}
			}
		}

		// Destroy at the end of the frame, and Instantiate.
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (!(obj is null) && !obj.destroyed) destroys.Add((obj, Time.now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject root)
			{
				var all = new List<GameObject>();
				Collect(root, all);
				var parts = all.SelectMany(g => g.components).ToList();
				foreach (var g in all) g.dying = true;
				foreach (var c in parts) c.dying = true;
				foreach (var c in parts) if (c is MonoBehaviour m) Sync(m);
				foreach (var c in parts) if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
				root.tr.parentT?.children.Remove(root.tr);
				foreach (var g in all) g.destroyed = true;
				foreach (var c in parts) c.destroyed = true;
			}
			else if (obj is Component c)
			{
				// Unity refuses to destroy a Transform and logs an error; here the call is
				// silently dropped.
				if (c is Transform) return;
				c.dying = true;
				if (c is MonoBehaviour m)
				{
					Sync(m);
					if (m.awoken) Call(m, "OnDestroy");
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (var t in go.tr.children) Collect(t.go, all);
		}

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.go;
			if (src is null)
			{
				var copy = original.RawClone();
				copy.ResetClone();
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(src, null, map);
			foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
			root.name = src.name + "(Clone)";
			root.tr.localPosition = place ? position : src.tr.position;
			if (place) root.tr.rotation = rotation;
			Activate(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = (GameObject)src.RawClone();
			go.ResetClone();
			map[src] = go;
			objects.Add(go);
			foreach (var c in src.components)
			{
				var copy = (Component)c.RawClone();
				copy.ResetClone();
				copy.go = go;
				go.components.Add(copy);
				components.Add(copy);
				map[c] = copy;
			}
			go.tr = (Transform)map[src.tr];
			go.tr.parentT = parent;
			parent?.children.Add(go.tr);
			foreach (var t in src.tr.children) CloneTree(t.go, go.tr, map);
			return go;
		}

		// Fields declared by scripts (not by the core engine types): references into the clone follow it; arrays and lists are copied.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); !coreTypes.Contains(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsValueType)
					{
						var value = f.GetValue(c);
						var mapped = RemapValue(value, map);
						if (!ReferenceEquals(value, mapped)) f.SetValue(c, mapped);
					}
		}

		static object RemapValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out var clone) ? clone : o;
				case Array a when a.Rank == 1:
					var copy = (Array)a.Clone();
					if (!a.GetType().GetElementType().IsValueType)
						for (int i = 0; i < a.Length; i++) copy.SetValue(RemapValue(a.GetValue(i), map), i);
					return copy;
				case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var fresh = (IList)Activator.CreateInstance(value.GetType());
					foreach (var e in list) fresh.Add(RemapValue(e, map));
					return fresh;
				// Other objects, such as instances of a plain serializable class, come back
				// unchanged, where Unity's Instantiate gives the clone its own copy of serialized
				// ones.
				default:
					return value;
			}
		}

		internal static T FindOfType<T>() where T : Object
		{
			if (typeof(T) == typeof(GameObject)) return objects.FirstOrDefault(IsLive) as T;
			foreach (var c in components)
				if (c is T t && !c.destroyed && IsLive(c.go)) return t;
			return null;
		}
	}
}
