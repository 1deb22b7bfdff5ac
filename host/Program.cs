// The start: plays the engine's part. Registers the game's scenes, loads scene 0, then reads typed
// commands from standard input until `quit` or its end: frames, send, set, click and show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
	public static void Main() {
		// Points PlayerPrefs at a file in the user's home folder before Start, so any prefs read
		// or written while scene 0 wakes already go to that file.
		PlayerPrefs.UseFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-prefs"));
		Start();
		string line;
		// The loop ends at the end of standard input or on a line that is `quit` once trimmed;
		// blank lines reach Command and are ignored there.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Command(line);
		}
	}

	public static void Start() {
		// Reset must come first because it also clears the scene list; registering before it would
		// leave Load(0) with no scenes.
		Engine.Reset();
		Scenes.Register();
		Engine.Load(0);
	}

	/// <summary>
	/// The named object, an active one first.
	/// </summary>
	public static GameObject Find(string name) {
		// OrderBy is stable, so among objects of the same activity the earliest made wins; gives
		// null when no object has the name.
		return Engine.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	public static void Command(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		GameObject o = w.Length > 1 ? Find(w[1]) : null;
		// Every command with a second word needs it to name an object, except `frames`, whose
		// second word is a count, and `click X Y`. With `click 1024 768`, no object named 1024
		// exists and there are three words, so it passes as coordinates.
		if (w.Length > 1 && o == null && w[0] != "frames" && !(w[0] == "click" && w.Length == 3)) {
			Console.WriteLine("No object " + w[1]);
			return;
		}
		switch (w[0]) {
		case "frames":
			for (int i = int.Parse(w[1]); i > 0; i--) {
				Engine.Frame();
			}
			break;
		case "send":
			// Without a fourth word the message is sent with no argument; with one, Argument turns
			// the word into the method's parameter type.
			o.SendMessage(w[2], w.Length > 3 ? Argument(o, w[2], w[3]) : null);
			break;
		case "set":
			// Each Slider, Scrollbar and Toggle on the object gets the value, so the word must
			// parse as a float or a bool for the control it meets.
			foreach (Component c in o.GetComponents<Component>()) {
				if (c is Slider) ((Slider)c).value = float.Parse(w[2], CultureInfo.InvariantCulture);
				if (c is Scrollbar) ((Scrollbar)c).value = float.Parse(w[2], CultureInfo.InvariantCulture);
				if (c is Toggle) ((Toggle)c).isOn = bool.Parse(w[2]);
			}
			break;
		case "click":
			if (o == null) {
				Input.Click(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0));
			} else {
				Vector3 p = ScreenPoint(o);
				Input.Click(p);
				// The handlers run only when every raycast filter on the object accepts the point;
				// with no filter, All is true and the click always goes through.
				if (o.GetComponents<ICanvasRaycastFilter>().All(f => f.IsRaycastLocationValid(new Vector2(p.x, p.y), Camera.main))) {
					foreach (IPointerClickHandler h in o.GetComponents<IPointerClickHandler>()) {
						h.OnPointerClick(new PointerEventData());
					}
				}
			}
			break;
		case "show":
			if (o == null) {
				// Without an object, lists the text of every active object, with line breaks shown
				// as ` | `.
				foreach (Text t in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>())) {
					Console.WriteLine(t.gameObject.name + ": " + t.text.Replace("\n", " | "));
				}
			} else {
				Show(o);
			}
			break;
		default:
			Console.WriteLine("Commands: frames N, send OBJECT METHOD [ARG], set OBJECT VALUE, click X Y, click OBJECT, show [OBJECT], quit");
			break;
		}
	}

	/// <summary>
	/// The typed word as the method's parameter: a number, true/false, a word, or the named object's control.
	/// </summary>
	static object Argument(GameObject o, string method, string word) {
		// Takes the parameter type of the first one-parameter method with that name among the
		// object's scripts, or string when none has one; for a float parameter, `0.456` becomes
		// 0.456f.
		Type t = o.GetComponents<MonoBehaviour>()
			.SelectMany(b => b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(m => m.Name == method && m.GetParameters().Length == 1)
			.Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(string);
		// A component parameter is looked up by object name instead: `send Toggled OnToggle
		// Toggle` passes the first component of the right type on the object named Toggle, or
		// null.
		if (typeof(Component).IsAssignableFrom(t)) {
			GameObject g = Find(word);
			return g == null ? null : g.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType);
		}
		return Convert.ChangeType(word, t, CultureInfo.InvariantCulture);
	}

	static Vector3 ScreenPoint(GameObject o) {
		Camera cam = Camera.main;
		if (cam == null) {
			return Vector3.zero;
		}
		// Viewport coordinates run 0..1 and are scaled to pixels: a viewport point (0.5, 0.5) on a
		// 1024 by 768 screen gives (512, 384).
		Vector3 v = cam.WorldToViewportPoint(o.transform.position);
		return new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
	}

	static void Show(GameObject o) {
		Vector3 s = ScreenPoint(o);
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: active {1}, position {2}, screen ({3:0}, {4:0})",
			o.name, o.activeInHierarchy, o.transform.position, s.x, s.y));
		foreach (Component c in o.GetComponents<Component>()) {
			if (c is Text) Console.WriteLine("  text " + ((Text)c).text.Replace("\n", " | "));
			if (c is Slider) Console.WriteLine("  slider " + ((Slider)c).value.ToString("0.###", CultureInfo.InvariantCulture));
			if (c is Scrollbar) Console.WriteLine("  scrollbar " + ((Scrollbar)c).value.ToString("0.###", CultureInfo.InvariantCulture));
			if (c is Toggle) Console.WriteLine("  toggle " + ((Toggle)c).isOn);
			// These are separate ifs rather than else-ifs, so a component that is both a control
			// and a Selectable prints a line for each.
			if (c is Selectable) Console.WriteLine("  interactable " + ((Selectable)c).interactable);
			if (c is Image) Console.WriteLine("  colour " + ((Image)c).color);
			if (c is Animator) Console.WriteLine("  animator " + string.Join(", ", ((Animator)c).bools.Select(b => b.Key + " " + b.Value)));
		}
	}
}
