/*
 * Drives the game from text commands. Start resets the engine, builds the scene and runs one
 * frame. Each later call to Execute parses one line and turns it into simulated input, a
 * reflective method call on a scene object, or a printed report of the screen and the current
 * habitat. Commands find their objects by name among the engine's live objects, and most end by
 * running a frame so the game reacts before the next line. Errors from any command are printed
 * instead of thrown, and the result of Execute tells the caller whether to keep reading.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Exception = System.Exception;
using StringSplitOptions = System.StringSplitOptions;

// What the engine does around the scene: starts it, runs frames and feeds it the player's input.
public static class Host
{
	/// <summary>
	/// Printed when the command word is unknown or when the argument count fails the case's guard.
	/// </summary>
	const string Usage = "usage: wait SECONDS | tap OBJECT [N] | drag OBJECT X Y | pinch DELTA | press OBJECT [TARGET.]METHOD [ARG] | type OBJECT TEXT | key escape | show | quit";
	/// <summary>
	/// Numbers are parsed culture-independently, so "0.5" means one half on any machine locale.
	/// </summary>
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	/// <summary>
	/// Used by Press, so a command can reach private as well as public instance methods.
	/// </summary>
	const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Start()
	{
		Engine.Reset();
		Scene.Build();
		Engine.Frame();
	}

	public static bool Execute(string line)
	{
		// Splitting into at most two parts keeps the command word apart from the untouched rest of
		// the line. A null separator array splits on whitespace, and a blank line returns true so
		// reading goes on.
		var w = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		// The rest is split on every whitespace run and used for argument counts and simple
		// arguments; press and type split w[1] again themselves so their last part can keep
		// spaces.
		var a = w.Length > 1 ? w[1].Split((char[])null, StringSplitOptions.RemoveEmptyEntries) : new string[0];
		try
		{
			switch (w[0])
			{
				case "wait" when a.Length == 1:
					Engine.Run(float.Parse(a[0], inv));
					break;
				case "tap" when a.Length is 1 or 2:
					// Without an index, n is 0.
					Tap(a[0], a.Length == 2 ? int.Parse(a[1]) : 0);
					break;
				case "drag" when a.Length == 3:
					Drag(a[0], float.Parse(a[1], inv), float.Parse(a[2], inv));
					break;
				case "pinch" when a.Length == 1:
					Pinch(float.Parse(a[0], inv));
					break;
				case "press" when a.Length >= 2:
					// "press btnOk Panel.SetActive true" gives p = [btnOk, Panel.SetActive, true];
					// any spaces in the third part stay in the argument.
					var p = w[1].Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
					Press(p[0], p[1], p.Length == 3 ? p[2] : null);
					break;
				case "type" when a.Length >= 2:
					// "type NameInput Big Bob" gives the text "Big Bob", spaces kept.
					var t = w[1].Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
					TypeText(t[0], t[1]);
					break;
				case "key" when a.Length == 1 && a[0] == "escape":
					Input.PressKey(KeyCode.Escape);
					Engine.Frame();
					break;
				case "show":
					Show();
					break;
				case "quit":
					// Returns at once, without the quitRequested check below.
					return false;
				default:
					Engine.Output.WriteLine(Usage);
					break;
			}
		}
		catch (Exception e)
		{
			// Press calls game methods through MethodInfo.Invoke, which wraps their exceptions in
			// TargetInvocationException; the inner exception is printed so the game's own error
			// shows.
			Engine.Output.WriteLine((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
		}
		// Also ends the loop when the game asked to quit during this command, even if the command
		// was not "quit".
		return !Engine.quitRequested;
	}

	static GameObject Live(string name)
	{
		// Ordering by a descending bool puts active objects first, so an active object beats
		// inactive ones of the same name; the result is null only when no live object has the
		// name.
		var go = Engine.Live.Where(g => g.name == name).OrderByDescending(g => g.activeInHierarchy).FirstOrDefault();
		if (go == null)
			Engine.Output.WriteLine("no object " + name);
		else if (!go.activeInHierarchy)
		{
			// Because active objects sort first, this branch means no object of that name is
			// active.
			Engine.Output.WriteLine(name + " inactive");
			return null;
		}
		return go;
	}

	static void Tap(string name, int n)
	{
		var go = Engine.Find(name, n);
		if (go == null)
		{
			Engine.Output.WriteLine("no active " + name + (n > 0 ? " #" + n : ""));
			return;
		}
		// Press and release happen on two separate frames; the release itself is not followed by
		// another frame here.
		Engine.MouseDown(go);
		Engine.Frame();
		Engine.MouseUp(go);
	}

	static void Drag(string name, float x, float y)
	{
		var go = Engine.Find(name);
		if (go == null)
		{
			Engine.Output.WriteLine("no active " + name);
			return;
		}
		Engine.MouseDown(go);
		Engine.Frame();
		// The drag target is given in world units and converted to a screen point through the main
		// camera.
		Engine.MouseDrag(go, Camera.main.WorldToScreenPoint(new Vector3(x, y)));
		Engine.Frame();
		Engine.MouseUp(go);
	}

	static void Pinch(float delta)
	{
		// Two touches sit level with the screen centre, d apart, with opposite horizontal values
		// of delta/2; d never drops below 200, so they never coincide. Example: delta 100 gives d
		// = 300, touches at cx-150 and cx+150 with -50 and +50.
		float d = 200 + Mathf.Abs(delta), cx = Screen.width / 2f, cy = Screen.height / 2f;
		Input.SetTouches(new Touch(new Vector2(cx - d / 2, cy), new Vector2(-delta / 2, 0)), new Touch(new Vector2(cx + d / 2, cy), new Vector2(delta / 2, 0)));
		Engine.Frame();
	}

	static void TypeText(string name, string text)
	{
		var go = Live(name);
		// Null for a missing or inactive object (Live has already printed why) or for one with no
		// InputField, which gets its own message below.
		var field = go == null ? null : go.GetComponent<InputField>();
		if (field != null)
			field.text = text;
		else if (go != null)
			Engine.Output.WriteLine(name + " is no input field");
	}

	// A button calls a method on its own object, on a parent, or on any object of the scene;
	// TARGET.METHOD names the object its listener points at (e.g. a panel's GameObject.SetActive).
	static void Press(string name, string method, string arg)
	{
		var go = Live(name);
		if (go == null)
			return;
		var sel = go.GetComponent<Selectable>();
		// Objects without a Selectable skip this check; a disabled or non-interactable one refuses
		// the press before any method is searched.
		if (sel != null && (!sel.enabled || !sel.interactable))
		{
			Engine.Output.WriteLine(name + " not interactable");
			return;
		}
		// Targets in search order: components of the object and of each ancestor up to the root,
		// then the GameObject itself, then every component of every live object.
		var own = Enumerable.Empty<object>();
		for (var t = go.transform; t != null; t = t.parent)
			own = own.Concat(t.GetComponents<Component>());
		var targets = own.Append(go).Concat(Engine.Live.SelectMany(g => g.GetComponents<Component>()));
		// dot > 0 ignores a leading dot, so ".Close" is looked up as a method literally named
		// ".Close".
		int dot = method.LastIndexOf('.');
		if (dot > 0)
		{
			// The listener is matched by name only, active or not, and then becomes the only place
			// searched.
			var listener = Engine.Live.FirstOrDefault(g => g.name == method.Substring(0, dot));
			if (listener == null)
			{
				Engine.Output.WriteLine("no object " + method.Substring(0, dot));
				return;
			}
			targets = listener.GetComponents<Component>().Append<object>(listener);
			method = method.Substring(dot + 1);
		}
		foreach (var target in targets)
		{
			// Takes the first method of that name whose parameters Fits accepts, so an overload
			// taking one string or primitive is picked only when an argument is given.
			var m = target.GetType().GetMethods(Methods).FirstOrDefault(x => x.Name == method && Fits(x, arg));
			if (m == null)
				continue;
			var ps = m.GetParameters();
			// With no argument, an optional parameter receives its default. Otherwise the text is
			// converted to the parameter type: "false" becomes the bool false for SetActive.
			var args = ps.Length == 0 ? new object[0] : new[] { arg == null ? ps[0].DefaultValue : System.Convert.ChangeType(arg, ps[0].ParameterType, inv) };
			m.Invoke(target, args);
			// Only the first matching target is invoked, followed by one frame.
			Engine.Frame();
			return;
		}
		Engine.Output.WriteLine("no method " + method);
	}

	static bool Fits(MethodInfo m, string arg)
	{
		var ps = m.GetParameters();
		if (arg == null)
			return ps.Length == 0 || ps.Length == 1 && ps[0].IsOptional;
		// An argument fits exactly one string or primitive parameter, the types Convert.ChangeType
		// can build from text.
		return ps.Length == 1 && (ps[0].ParameterType == typeof(string) || ps[0].ParameterType.IsPrimitive);
	}

	static System.Collections.Generic.IEnumerable<Transform> Tree(Transform t)
	{
		// Depth-first, parent before children, so texts print in hierarchy order.
		yield return t;
		for (int i = 0; i < t.childCount; i++)
			foreach (var c in Tree(t.GetChild(i)))
				yield return c;
	}

	// The name to tap it by: the N-th active object of that name gets " N".
	static string Id(GameObject go)
	{
		// Counts the active objects of the same name that come before go in Engine.Live: the third
		// such "Coin" is "Coin 2". If go is inactive, every active namesake is counted.
		int n = Engine.Live.Where(g => g.name == go.name && g.activeInHierarchy).TakeWhile(g => g != go).Count();
		return go.name + (n > 0 ? " " + n : "");
	}

	static void Show()
	{
		var o = Engine.Output;
		var gc = Gamecontroller.cl;
		var root = gc.ui.transform;
		for (int i = 0; i < root.childCount; i++)
		{
			var panel = root.GetChild(i).gameObject;
			if (!panel.activeSelf)
				continue;
			// Only enabled, active Text components with non-empty text are listed for each open
			// top-level panel under the UI root.
			var texts = Tree(panel.transform).Select(t => t.GetComponent<Text>()).Where(t => t != null && t.enabled && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text));
			o.WriteLine(panel.name + ": " + string.Join(" | ", texts.Select(t => t.gameObject.name + "=\"" + t.text + "\"")));
		}
		o.WriteLine("camera " + Camera.main.orthographicSize.ToString(inv) + ", coin " + (long)gc.coin + ", gem " + (int)gc.gem + ", level " + gc.level + ", habitat " + gc.cote + (sparkscontroller.IsEnemyhome ? " (visiting)" : ""));
		// Objects count as here when Pet.GetCote maps their x position to the current habitat.
		var here = Engine.Live.Where(g => g.activeInHierarchy && Pet.GetCote(g.transform.position.x) == gc.cote).ToList();
		o.WriteLine("pets:");
		foreach (var go in gc.listAnimal.Where(g => g != null))
		{
			var a = go.GetComponent<Animal>();
			// Pet levels come in threes per habitat: levels 1 to 3 give 0 and level 4 gives 1,
			// which is compared with gc.cote.
			if ((a.lv - 1) / 3 != gc.cote)
				continue;
			// A pet is mature when hungry is negative, or when it is zero and timelvup has run
			// out. Otherwise a hungry pet shows -timelvup as its waiting seconds and a fed pet
			// shows timelvup as seconds to its next meal.
			string state = a.hungry < 0 || a.hungry == 0 && a.timelvup <= 0 ? "mature"
				: (a.ishungry ? "hungry for " + (int)-a.timelvup + "s" : "fed, next meal in " + (int)a.timelvup + "s") + ", meals to grow " + a.hungry;
			o.WriteLine("  " + Id(go) + ": " + a.name + " lv " + a.lv + ", " + state);
		}
		o.WriteLine("monsters:");
		foreach (var w in here.Select(g => g.GetComponent<Wolf>()).Where(c => c != null))
			o.WriteLine("  " + Id(w.gameObject) + ": " + (w.name == "" ? "" : w.name + " lv " + w.lv + ", ") + "health " + w.health + (w.draw ? ", leaving" : ""));
		o.WriteLine("coins:");
		foreach (var c in here.Select(g => g.GetComponent<Coin>()).Where(c => c != null))
			o.WriteLine("  " + Id(c.gameObject) + ": " + c.coin);
		o.WriteLine("eggs:");
		foreach (var e in here.Select(g => g.GetComponent<Egg>()).Where(c => c != null))
			o.WriteLine("  " + e.gameObject.name + ": lv " + e.lv);
	}
}
