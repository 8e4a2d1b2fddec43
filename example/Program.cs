/*
 * Starts the game with options from the command line, then turns each line of standard input into
 * a tap, an Escape key, a run of game time, a pause message, a slider drag or a printout. It stops
 * when input ends or Engine.quit is set. PlayerPrefs is opened before Scene.Start, because the
 * frames that Start runs already run the game's scripts. Show, Slide and the path helpers read the
 * tree below UIRoot/Anchor that Scene builds, so they need the game scene to be loaded.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: starts the game and turns the lines of standard input into touches, keys and game time.
/// </summary>
static class Program
{
	const string Usage = "commands: tap PATH | back | wait S | pause | slide PATH V | show [PATH]   options: --screen WxH --prefs FILE --offline";

	static void Main(string[] args)
	{
		int width = 720, height = 1280;
		string prefs = "prefs.txt";
		bool online = true;
		for (int i = 0; i < args.Length; i++)
		{
			// The next argument is taken only if it holds an 'x': "720x1280" gives width 720 and
			// height 1280. int.Parse throws on a part that is not a number.
			if (args[i] == "--screen" && i + 1 < args.Length && args[i + 1].Contains('x'))
			{
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else if (args[i] == "--offline") online = false;
			else
			{
				// Any other argument, or an option without its value, prints usage and ends the
				// program before the game starts.
				Console.WriteLine(Usage);
				return;
			}
		}
		PlayerPrefs.Open(prefs);
		Scene.Start(width, height, online);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Gives at most two parts, the command and the rest, so "slide PATH V" keeps "PATH V"
			// for Slide to split. A blank line gives no parts.
			string[] cmd = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			if (cmd.Length == 0) continue;
			float seconds;
			// A command with the wrong word count, or a number that does not parse, falls through
			// to the usage line. wait parses with the invariant culture, so "0.5" works in any
			// locale.
			if (cmd[0] == "tap" && cmd.Length == 2) Scene.Tap(cmd[1]);
			else if (cmd[0] == "back" && cmd.Length == 1)
			{
				// Escape stays pressed for one frame only, since Engine.Frame clears the keys at
				// its end.
				Input.Press(KeyCode.Escape);
				Engine.Frame();
			}
			else if (cmd[0] == "wait" && cmd.Length == 2 && float.TryParse(cmd[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
			else if (cmd[0] == "pause" && cmd.Length == 1) Engine.Broadcast("OnApplicationPause", true);
			else if (cmd[0] == "slide" && cmd.Length == 2) Slide(cmd[1]);
			else if (cmd[0] == "show" && cmd.Length == 1) Show();
			else if (cmd[0] == "show") Show(cmd[1]);
			else Console.WriteLine(Usage);
		}
		// Ends the game through Application.Quit when input runs out before the game has quit.
		if (!Engine.quit) Application.Quit();
	}

	/// <summary>The board, the screens and pop-ups that are on, and every label that shows text.</summary>
	static void Show()
	{
		Console.Write(Scene.Board());
		// The screens and pop-ups are the children of Anchor, found here as the parent of
		// mainMenu.
		Transform anchor = Scene.Find("mainMenu").transform.parent;
		string screens = "on:";
		for (int i = 0; i < anchor.childCount; i++)
			if (anchor.GetChild(i).gameObject.activeSelf) screens += " " + anchor.GetChild(i).name;
		Console.WriteLine(screens);
		// GetComponentsInChildren returns only active objects, so labels on hidden screens are
		// left out. Disabled labels and empty labels are skipped too.
		foreach (UILabel label in anchor.GetComponentsInChildren<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text)) Console.WriteLine(Path(label.transform, anchor) + ": " + label.text);
	}

	/// <summary>Drags the slider at PATH to the value after it, then runs a frame.</summary>
	static void Slide(string pathAndValue)
	{
		string[] words = pathAndValue.Split(' ');
		GameObject go = Scene.Find(words[0]);
		float value;
		// Usage is printed for a wrong word count, a missing or inactive object, an object without
		// a UISlider, or a value that does not parse.
		if (words.Length != 2 || go == null || !go.activeInHierarchy || go.GetComponent<UISlider>() == null
			|| !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			Console.WriteLine(Usage);
			return;
		}
		// A value of 1.5 becomes 1, and -0.2 becomes 0.
		go.GetComponent<UISlider>().sliderValue = Mathf.Clamp01(value);
		Engine.Frame();
	}

	static void Show(string path)
	{
		GameObject go = Scene.Find(path);
		if (go == null)
		{
			Console.WriteLine("no object " + path);
			return;
		}
		// Reports three states: active in the hierarchy, switched on itself but under an inactive
		// parent, or switched off.
		string text = path + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "active, parent not" : "inactive")
			+ ", position " + V(go.transform.localPosition) + ", scale " + V(go.transform.localScale);
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) text += ", sprite " + sprite.spriteName + (sprite.enabled ? " shown" : " hidden");
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) text += ", label \"" + label.text + "\"" + (label.enabled ? " shown" : " hidden");
		Console.WriteLine(text);
	}

	static string Path(Transform t, Transform anchor)
	{
		// Builds the path from below anchor downwards, so the clock's label gives
		// "gameScreen/Watch/Clock/Label". t must lie under anchor, or the recursion runs past the
		// root.
		return t.parent == anchor ? t.name : Path(t.parent, anchor) + "/" + t.name;
	}

	static string V(Vector3 v)
	{
		// Prints up to three decimals and drops trailing zeros, so the vector prints as (1.5, 0,
		// 0).
		return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);
	}
}
