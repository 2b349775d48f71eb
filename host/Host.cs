// The start: plays Unity's part as a terminal program. It loads the menu scene, runs frames, prints
// what the game logs, and reads one command a line (see README for the list).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;

/// <summary>
/// Drives the game from standard input. Main loads the menu scene, then each line goes through
/// Execute to Run, whose commands act on the scene through Player. Most commands end by running a
/// frame, so the game has reacted before the next line is read.
/// </summary>
public static class Host
{
	/// <summary>
	/// Each number parsed or printed here uses the invariant culture, so "0.5" reads as a half
	/// whatever the machine's locale.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int Main()
	{
		Player.Use(typeof(MainControl).Assembly);
		// Loading and one frame come before the first line is read, so "show" as the first command
		// already sees the scene as its first frame left it.
		Start(SceneName.nMainScene);
		string line;
		// Runs to the end of input unless a quit command stops it early; the exit code is 0 either
		// way.
		while ((line = Console.In.ReadLine()) != null)
			if (!Execute(line)) break;
		return 0;
	}

	public static void Start(string scene)
	{
		Load(scene);
		Player.Frame();
	}

	static void Load(string scene)
	{
		// A missing scene prints its message and the host goes on, so a script can still load
		// another scene.
		try { Player.Load(scene); }
		catch (FileNotFoundException e) { Player.Output.WriteLine(e.Message); }
	}

	/// <summary>
	/// A count of zero or less runs no frame.
	/// </summary>
	static void Frames(int n) { for (int i = 0; i < n; i++) Player.Frame(); }

	/// <summary>Runs one command; false for quit.</summary>
	public static bool Execute(string line)
	{
		// Blank lines and lines starting with # are skipped without an echo and without a frame.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		// Echoes the command with "> " so that the log shows which command caused the output after
		// it.
		Player.Output.WriteLine("> " + line.Trim());
		// Only these four exception types become a "? message" line and let the script go on. For
		// example, "frames x" gives a FormatException, and "frames" with no count gives an
		// IndexOutOfRangeException. Any other exception leaves Main.
		try { return Run(w, line.Trim()); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is FileNotFoundException)
		{
			Player.Output.WriteLine("? " + e.Message);
			return true;
		}
	}

	static string Rest(string line, int words)
	{
		// Splits into at most words+1 parts, so the last part keeps its inner spaces. For example,
		// Rest("type name hello world", 2) gives "hello world". If the line has too few words, the
		// result is "".
		string[] parts = line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries);
		return parts.Length > words ? parts[words] : "";
	}

	static bool Run(string[] w, string line)
	{
		switch (w[0])
		{
			case "quit": return false;
			case "show": Show(); break;
			case "frames": Frames(int.Parse(w[1], Inv)); break;
			// Seconds become whole frames of 0.02 s each: "wait 1.5" runs 75 frames.
			case "wait": Frames((int)Math.Round(float.Parse(w[1], Inv) / Time.FrameSeconds)); break;
			case "load": Load(w[1]); Player.Frame(); break;
			case "click":
				iGUIElement e = Element(w[1]);
				// An element that is not found has already printed "? no element", and a frame
				// runs in both cases.
				if (e != null && !e.click()) Player.Output.WriteLine(w[1] + " takes no click");
				Player.Frame();
				break;
			case "type": Input<iGUITextfield>(w[1], t => t.type(Rest(line, 2))); break;
			case "slide": Input<iGUIIntHorizontalSlider>(w[1], s => s.slide(int.Parse(w[2], Inv))); break;
			case "check": Input<iGUICheckboxGroup>(w[1], c => c.check(int.Parse(w[2], Inv))); break;
			case "gui": Player.PressGui(Rest(line, 1)); Player.Frame(); break;
			case "enter": Contact(w, "OnTriggerEnter"); break;
			case "stay": Contact(w, "OnTriggerStay"); break;
			case "exit": Contact(w, "OnTriggerExit"); break;
			case "hit": Contact(w, "OnCollisionEnter"); break;
			case "speed":
				Transform car = Car();
				// Sets the speed along the way the car faces, so a negative value moves it
				// backwards.
				car.rigidbody.velocity = car.forward * float.Parse(w[1], Inv);
				Player.Frame();
				break;
			case "place":
				Car().position = new Vector3(float.Parse(w[1], Inv), float.Parse(w[2], Inv), float.Parse(w[3], Inv));
				// Only the heading is set; pitch and roll become zero.
				Car().eulerAngles = new Vector3(0, float.Parse(w[4], Inv), 0);
				Player.Frame();
				break;
			case "on": On(w); break;
			case "touch": Touch(w[1], w[2]); break;
			case "drag": Drag(w[1], float.Parse(w[2], Inv), float.Parse(w[3], Inv)); break;
			case "swipe": Swipe(float.Parse(w[1], Inv), float.Parse(w[2], Inv)); break;
			case "pinch": Pinch(int.Parse(w[1], Inv)); break;
			default: Player.Output.WriteLine("? unknown command " + w[0]); break;
		}
		return true;
	}

	// ---- iGUI ----

	static IEnumerable<iGUIElement> Elements()
	{
		return Player.AllObjects().SelectMany(g => g.GetComponents<iGUIElement>());
	}

	static iGUIElement Element(string name)
	{
		// A name matches either an element's variableName or its GameObject name.
		List<iGUIElement> all = Elements().Where(x => x.variableName == name || x.name == name).ToList();
		// When several elements share a name, the first match wins in this order: clickable and on
		// screen, then clickable, then visible, then any.
		iGUIElement e = all.FirstOrDefault(x => x.isClickable && OnScreen(x)) ?? all.FirstOrDefault(x => x.isClickable) ?? all.FirstOrDefault(x => x.isVisible) ?? all.FirstOrDefault();
		if (e == null) Player.Output.WriteLine("? no element " + name);
		return e;
	}

	/// <summary>Within the screen: an element moved off it (the question slots either side of a swipe) is not shown; what a scroll view holds is shown with it.</summary>
	static bool OnScreen(iGUIElement e)
	{
		// Every scroll-view ancestor replaces e, so the rect tested at the end is that of the
		// outermost scroll view.
		for (Transform t = e.transform.parent; t != null; t = t.parent)
			if (t.GetComponent<iGUIScrollView>() != null) e = t.GetComponent<iGUIScrollView>();
		// The rect only has to touch the screen, and the edges count. With the 480-pixel width, a
		// rect starting at x = 480 is still on screen.
		return e.rect.xMax >= 0 && e.rect.x <= Screen.width && e.rect.yMax >= 0 && e.rect.y <= Screen.height;
	}

	static void Input<T>(string name, Action<T> act) where T : iGUIElement
	{
		// If an element of that name is not a T, the cast gives null and nothing is done. The
		// frame still runs.
		T e = Element(name) as T;
		if (e != null) act(e);
		Player.Frame();
	}

	static void Show()
	{
		Player.Output.WriteLine("scene " + Player.SceneName);
		foreach (iGUIElement e in Elements().Where(x => x.isVisible && OnScreen(x) && !(x is iGUIRoot)))
		{
			// Drops the first four characters of the type name, so iGUIButton prints as "Button".
			List<string> parts = new List<string> { e.GetType().Name.Substring(4), e.variableName };
			if (!string.IsNullOrEmpty(e.label.text)) parts.Add("\"" + e.label.text.Replace("\n", "\\n") + "\"");
			if (e is iGUITextfield) parts.Add("\"" + ((iGUITextfield)e).value + "\"");
			if (e is iGUIIntHorizontalSlider) parts.Add("value=" + ((iGUIIntHorizontalSlider)e).value);
			if (e is iGUICheckboxGroup) parts.Add("checked=" + string.Join(",", ((iGUICheckboxGroup)e).values.Select(v => v ? "1" : "0")));
			// Up to three textures are printed by name. A placeholder from Resources is named for
			// its path.
			Texture[] images = { e is iGUIImage ? ((iGUIImage)e).image : null, e.style.normal.background, e.label.image };
			foreach (Texture t in images) if (t != null) parts.Add("[" + t.name + "]");
			if (!e.isClickable && e is iGUIButton) parts.Add("(off)");
			if (e.rotation != 0) parts.Add("rot=" + e.rotation.ToString(Inv));
			if (e.audio != null && e.audio.mute) parts.Add("(muted)");
			Player.Output.WriteLine("  " + string.Join(" ", parts));
		}
		// After the iGUI elements come the immediate-mode GUI button captions, which the "gui"
		// command presses.
		foreach (string caption in Player.GuiCaptions) Player.Output.WriteLine("  gui \"" + caption + "\"");
	}

	// ---- physics, played on command ----

	static Transform Car()
	{
		GameObject car = GameObject.Find("PlayerCar");
		// Throws ArgumentException, which Execute turns into a "?" line instead of stopping the
		// host.
		if (car == null) throw new ArgumentException("no PlayerCar in this scene");
		return car.transform;
	}

	/// <summary>The object of that name or path; for touch (picked), only an active one, as EasyTouch picks.</summary>
	static GameObject Object(string name, bool picked = false)
	{
		Transform t = Player.FindPath(name);
		// With picked set, an object that is inactive anywhere up its hierarchy is reported as
		// missing.
		if (t == null || picked && !t.gameObject.activeInHierarchy) throw new ArgumentException("no object " + name);
		return t.gameObject;
	}

	/// <summary>enter OBJECT [OTHER]: the car's contact with the object, or the other object's.</summary>
	static void Contact(string[] w, string message)
	{
		// The car is used unless a third word names another object in its place.
		Player.Contact(w.Length > 2 ? Object(w[2]) : Car().gameObject, Object(w[1]), message);
		Player.Frame();
	}

	/// <summary>on OBJECT [FL FR RL RR]: what the wheels (all, or those named) stand on; on none: nothing.</summary>
	static void On(string[] w)
	{
		// "none" leaves the wheels on a null collider. Otherwise the wheels get the named object's
		// collider.
		Collider ground = w[1] == "none" ? null : Object(w[1]).collider;
		foreach (Wheel wheel in Car().gameObject.GetComponentsInChildren<Wheel>())
			if (w.Length < 3 || w.Skip(2).Any(s => wheel.name.EndsWith(s)))
				wheel.hitDown = new RaycastHit { collider = ground };
		Player.Frame();
	}

	// ---- touch, as the EasyTouch dispatcher sends it ----

	static void Send(GameObject g, string message, Gesture gesture, bool frame = true)
	{
		// The message goes to every MonoBehaviour on the object. With frame false, the next Send
		// shares the same frame.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Player.Call(b, message, gesture, true);
		if (frame) Player.Frame();
	}

	/// <summary>Where an object shows on the screen, through the control camera if it is under one.</summary>
	static Vector2 ScreenPoint(GameObject g)
	{
		// Uses the first camera under the object's root, else Camera.main. With neither, the
		// result is the screen centre.
		Camera cam = g.transform.root.GetComponentInChildren<Camera>() ?? Camera.main;
		if (cam == null) return new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector3 local = cam.transform.InverseTransformPoint(g.transform.position);
		// The depth is clamped to at least 0.01, so a point at or behind the camera gives no
		// division by zero and no flipped image.
		float z = Math.Max(local.z, 0.01f);
		// halfH is half the visible height at that depth. With a 60° field of view at depth 10, it
		// is 10·tan 30° ≈ 5.77, and a point at local x = 0 lands at half the pixel width.
		float halfH = cam.orthographic ? cam.orthographicSize : z * (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
		float halfW = halfH * cam.aspect;
		return new Vector2((local.x / halfW + 1) / 2 * cam.pixelWidth, (local.y / halfH + 1) / 2 * cam.pixelHeight);
	}

	static Gesture At(GameObject g, Vector2 p, Vector2 start)
	{
		return new Gesture { position = p, startPosition = start, deltaPosition = p - start, pickObject = g, touchCount = 1 };
	}

	static void Touch(string name, string what)
	{
		GameObject g = Object(name, true);
		Vector2 p = ScreenPoint(g);
		string message = what == "down" ? "On_TouchDown" : what == "up" ? "On_TouchUp" : what == "doubletap" ? "On_DoubleTap" : null;
		if (message == null) throw new ArgumentException("touch takes down, up or doubletap");
		Send(g, message, At(g, p, p));
	}

	/// <summary>
	/// Drags and swipes move in this many equal steps, and each step gets its own frame.
	/// </summary>
	const int Steps = 5;

	static void Drag(string name, float dx, float dy)
	{
		GameObject g = Object(name, true);
		Vector2 start = ScreenPoint(g), end = start + new Vector2(dx, dy);
		Send(g, "On_TouchDown", At(g, start, start));
		Send(g, "On_DragStart", At(g, start, start));
		// "drag wheel 100 0" sends x offsets of 20, 40, 60, 80 and 100. With WheelDrag's fullTurn
		// of 100, that steers 0.2 up to 1.0.
		for (int i = 1; i <= Steps; i++) Send(g, "On_Drag", At(g, start + new Vector2(dx, dy) * ((float)i / Steps), start));
		// The finger's release ends the drag and the touch in the same frame.
		Send(g, "On_DragEnd", At(g, end, start), false);
		Send(g, "On_TouchUp", At(g, end, start));
	}

	/// <summary>A swipe across the screen from its centre, to every script that takes swipes.</summary>
	static void Swipe(float dx, float dy)
	{
		// A swipe starts at the screen centre, which is (240, 160) on the default 480×320 screen.
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f), end = start + new Vector2(dx, dy);
		// Each taker gets its own full down–swipe–up sequence, one taker after another.
		foreach (GameObject g in Takers("On_Swipe"))
		{
			Send(g, "On_TouchDown", At(null, start, start));
			for (int i = 1; i <= Steps; i++)
			{
				Gesture s = At(null, start + new Vector2(dx, dy) * ((float)i / Steps), start);
				s.swipeVector = s.deltaPosition;
				// The length is cut to whole pixels.
				s.swipeLength = (int)s.deltaPosition.magnitude;
				// The larger axis decides the direction, and a tie goes vertical: "swipe 50 50" is
				// Up, and "swipe -30 10" is Left.
				s.swipe = Math.Abs(dx) > Math.Abs(dy) ? (dx > 0 ? SwipeType.Right : SwipeType.Left) : (dy > 0 ? SwipeType.Up : SwipeType.Down);
				Send(g, "On_Swipe", s);
			}
			Send(g, "On_TouchUp", At(null, end, start));
		}
	}

	static List<GameObject> Takers(string message)
	{
		// GetMethod with no binding flags finds only public methods, so a script whose handler is
		// private is not a taker.
		return Player.AllObjects().Where(o => o.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod(message) != null)).ToList();
	}

	/// <summary>A two-finger pinch by D pixels (in when negative, out when positive), to every script that takes it.</summary>
	static void Pinch(int delta)
	{
		// A delta of zero counts as a pinch out with deltaPinch 0.
		string message = delta < 0 ? "On_PinchIn" : "On_PinchOut";
		foreach (GameObject g in Takers(message))
			Send(g, message, new Gesture { position = new Vector2(Screen.width / 2f, Screen.height / 2f), deltaPinch = Math.Abs(delta), touchCount = 2 }, false);
		Player.Frame();
	}
}
