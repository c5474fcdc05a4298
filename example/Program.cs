// The start: plays the part of the engine's player in the editor's play mode. It loads a scene
// (menu, loading or game; game by default), runs frames and turns typed commands into the clicks,
// slider drags and keys a player would give.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		// Editor mode is switched on before any scene is registered or loaded.
		Application.isEditor = true;
		Scenes.Register();
		// The first argument names the scene ("menu", "loading" or "game"); with no argument the
		// game scene loads.
		Engine.LoadScene(args.Length > 0 ? args[0] : "game");
		// One frame of Step seconds runs before the first command is read.
		Engine.Frame(Scenes.Step);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so repeated spaces don't produce empty words, and a blank
			// line is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			string answer = Run(words);
			// A null answer means the command succeeded and there is nothing to print.
			if (answer != null) Console.WriteLine(answer);
		}
	}

	static string Run(string[] w)
	{
		float number;
		switch (w[0])
		{
			case "send":
				if (w.Length < 3) return "usage: send <object> <method> [arg]";
				GameObject target = GameObject.Find(w[1]);
				// GameObject.Find only sees active objects, so objects under an inactive parent
				// are reported as missing.
				if (!target) return "no active object named " + w[1];
				// The argument is passed as an int if it parses as one, otherwise as a float,
				// otherwise as the raw string: "3" becomes 3, "2.5" becomes 2.5f, "abc" stays
				// "abc".
				if (w.Length > 3) target.SendMessage(w[2], Parse(w[3]));
				else target.SendMessage(w[2]);
				Engine.Frame(Scenes.Step);
				return null;
			case "slide":
				if (w.Length < 3) return "usage: slide <object> <value>";
				GameObject o = GameObject.Find(w[1]);
				Slider slider = o ? o.GetComponent<Slider>() : null;
				if (!slider) return "no active slider named " + w[1];
				if (!TryNumber(w[2], out number)) return "not a number: " + w[2];
				slider.value = number;
				Engine.Frame(Scenes.Step);
				return null;
			case "key":
				KeyCode key;
				// Key names are matched without regard to case, so "space" gives KeyCode.Space.
				if (w.Length < 2 || !Enum.TryParse(w[1], true, out key)) return "unknown key: " + (w.Length > 1 ? w[1] : "");
				Input.Press(key);
				Engine.Frame(Scenes.Step);
				Engine.Frame(Scenes.Step);
				return null;
			case "wait":
				if (w.Length < 2 || !TryNumber(w[1], out number)) return "not a number: " + (w.Length > 1 ? w[1] : "");
				// Seconds are turned into frames: 1 second at a Step of 1/30 gives 30 frames, and
				// 0.01 seconds rounds to 0 frames, so nothing runs.
				for (int i = 0; i < Mathf.RoundToInt(number / Scenes.Step); i++) Engine.Frame(Scenes.Step);
				return null;
			case "show":
				return Show();
			default:
				return "unknown command: " + w[0] + " (send, slide, key, wait, show, quit)";
		}
	}

	static bool TryNumber(string s, out float value)
	{
		// With the invariant culture "2.5" parses the same on every machine, and "2,5" is not read
		// as 2.5.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static object Parse(string s)
	{
		int i;
		float f;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (TryNumber(s, out f)) return f;
		return s;
	}

	// A widget shows when it and every widget above it are not faded out.
	static bool Visible(Transform t)
	{
		// The walk goes from t up to the root. Any UIWidget on the way with alpha under 0.01 hides
		// everything beneath it.
		for (; t != null; t = t.parent)
		{
			UIWidget w = t.GetComponent<UIWidget>();
			if (w && w.alpha < 0.01f) return false;
		}
		return true;
	}

	static string Show()
	{
		var sb = new StringBuilder();
		// Labels must be enabled and visible, Text only enabled, Images are listed only while
		// partly filled, and sliders are always listed.
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (l.enabled && Visible(l.transform)) sb.AppendLine(l.name + ": " + l.text);
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			if (t.enabled) sb.AppendLine(t.name + ": " + t.text);
		foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>())
			if (i.fillAmount < 1f) sb.AppendLine(i.name + ": filled " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>())
			sb.AppendLine(s.name + ": slider at " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
		if (Train.player)
		{
			// Multiplying by 3.6 turns metres per second into km/h, so 10 gives "36.0 km/h".
			sb.AppendLine("speed: " + (Train.player.trainController.speed * 3.6f).ToString("0.0", CultureInfo.InvariantCulture) + " km/h");
			sb.AppendLine("station: " + (Train.player.currentStation ? Train.player.currentStation.name : "-"));
			sb.AppendLine("doors: left " + (DoorsController.Instance.isLeftDoorsOpen() ? "open" : "closed") + ", right " + (DoorsController.Instance.isRightDoorsOpen() ? "open" : "closed"));
		}
		foreach (Camera c in UnityEngine.Object.FindObjectsOfType<Camera>())
			if (c.enabled) sb.AppendLine("camera: " + c.name);
		// TrimEnd removes the last line break; if nothing matched, the answer is an empty string,
		// which prints as a blank line.
		return sb.ToString().TrimEnd();
	}
}
