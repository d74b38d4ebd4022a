/*
 * Plays the game from standard input: Main builds both levels through Scene.Start, passes each
 * line to Run, and calls Player.Quit when input ends. Run splits a line into words and treats the
 * second word as an object name. It then acts on the first word: mouse events and frames go to
 * Player, call reaches a script method through Call, slide sets a Slider, and show prints what
 * Show or ShowScreen gather, with At giving screen pixels. Failed lookups, and the malformed
 * commands Run catches, print a line and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It builds the game's scenes, then reads one command a line
/// (see README) and feeds it to the stand-in's player loop; when the input ends the application quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
		Player.Quit();
	}

	/// <summary>
	/// Takes the first match by exact name in Player.All, or null; of two objects with one name,
	/// only the first can be reached by a command.
	/// </summary>
	public static GameObject Find(string name) { return Player.All.FirstOrDefault(g => g.name == name); }

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			// Any command of two or more words looks its second word up, so "down 100 200" also
			// searches for an object named 100, which finds nothing and does no harm.
			GameObject g = w.Length > 1 ? Find(w[1]) : null;
			switch (w[0]) {
			case "down":
			case "move":
				// A move keeps the button down only while Input.GetMouseButton(0) still reports it
				// held, so down, move, move, up traces a drag; each event is followed by one
				// frame.
				Player.Mouse(Number(w[1]), Number(w[2]), w[0] == "down" || Input.GetMouseButton(0));
				Player.Frame();
				return;
			case "up":
				Player.Mouse(Input.mousePosition.x, Input.mousePosition.y, false);
				Player.Frame();
				return;
			case "frames":
				for (int i = int.Parse(w[1]); i > 0; i--)
					Player.Frame();
				return;
			case "level":
				Player.LoadLevel(int.Parse(w[1]));
				return;
			case "show":
				// show alone lists the screen; show NAME with an unknown name breaks out to the
				// no-such-object message below.
				if (w.Length == 1)
					ShowScreen();
				else if (g != null)
					Show(g);
				else
					break;
				return;
			case "call":
				if (g != null && Call(g, w[2], w.Length > 3 ? w[3] : null))
					return;
				break;
			case "slide":
				if (g != null && g.GetComponent<Slider>() != null) {
					g.GetComponent<Slider>().value = Number(w[2]);
					return;
				}
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
			}
			Console.WriteLine("no such object or method: " + line);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException) {
			// Missing words (IndexOutOfRangeException), unparsable numbers and a failed argument
			// conversion in Call all end here; any other exception leaves Run.
			Console.WriteLine("bad command: " + line);
		}
	}

	/// <summary>What a UI button's click or an animation event does: calls a public method of a script on the object.</summary>
	static bool Call(GameObject g, string method, string arg)
	{
		// Scripts are tried in component order and the first with a matching name and count takes
		// the call; the text value is converted to that parameter's type with invariant culture.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) {
			MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null)
				continue;
			try {
				m.Invoke(b, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
			} catch (TargetInvocationException e) {
				// An exception thrown inside the method is logged and the call still counts as
				// made, so Run prints nothing more.
				Debug.LogError(e.InnerException);
			}
			return true;
		}
		return false;
	}

	static string At(GameObject g)
	{
		Camera cam = Camera.main;
		if (cam == null)
			return "";
		// With the salon's camera at the origin, orthographicSize 5, on an 800 x 600 screen, a
		// tool at (-6, -4) maps to viewport (0.05, 0.1) and prints " at 40 60".
		Vector3 p = cam.WorldToScreenPoint(g.transform.position);
		return string.Format(CultureInfo.InvariantCulture, " at {0:F0} {1:F0}", p.x, p.y);
	}

	static void ShowScreen()
	{
		Console.WriteLine("screen {0}x{1} {2}", Screen.width, Screen.height, Screen.orientation);
		foreach (GameObject g in Player.All.Where(g => g.activeInHierarchy))
			Console.WriteLine("  " + g.name + At(g));
	}

	/// <summary>What the screen and the inspector would show of the object.</summary>
	static void Show(GameObject g)
	{
		List<string> parts = new List<string> { g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + At(g), "scale " + g.transform.localScale };
		SpriteRenderer r = g.GetComponent<SpriteRenderer>();
		Image image = g.GetComponent<Image>();
		// A SpriteRenderer's sprite wins over an Image's when an object has both.
		Sprite s = r != null ? r.sprite : image != null ? image.sprite : null;
		if (s != null) {
			// Averages every pixel of the whole texture, not just the sprite's rect: a Plain
			// sprite gives RGBA(1.000, 1.000, 1.000, 1.000), and the four-band palette a red mean
			// of (1 + 1 + 0 + 0.2) / 4 = 0.550.
			Color[] pixels = s.texture.GetPixels();
			Color mean = new Color(pixels.Average(c => c.r), pixels.Average(c => c.g), pixels.Average(c => c.b), pixels.Average(c => c.a));
			parts.Add("sprite " + s.name + " (texture mean " + mean + ")");
		}
		if (r != null || image != null)
			parts.Add("colour " + (r != null ? r.color : image.color));
		BoxCollider2D box = g.GetComponent<BoxCollider2D>();
		if (box != null)
			parts.Add(string.Format("collider {0}x{1}{2}", box.size.x, box.size.y, box.enabled ? "" : " (off)"));
		Animator a = g.GetComponent<Animator>();
		// The animator prints its parameters as name=value pairs, which stay empty until a script
		// sets one.
		if (a != null)
			parts.Add("animator" + (a.enabled ? "" : " (off)") + " " + a);
		Slider slider = g.GetComponent<Slider>();
		if (slider != null)
			parts.Add("slider " + slider);
		AudioSource sound = g.GetComponent<AudioSource>();
		if (sound != null)
			parts.Add(sound.isPlaying ? "sound playing" : "sound silent");
		Console.WriteLine(string.Join(", ", parts));
	}
}
