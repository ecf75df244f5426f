// The start: loads scene 0 and reads one command a line from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Saved data lives in GAME_PREFS, or in the user's application data.
		PlayerPrefs.Open(Environment.GetEnvironmentVariable("GAME_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "racing-game", "PlayerPrefs.txt"));
		// Registration must come first: it maps index 0 to the menu builder that LoadLevel(0) then
		// uses.
		Scenes.Register();
		PlayerLoop.LoadLevel(0);
		PlayerLoop.Frame();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces give no empty words, so a blank line is skipped and "key  A   up"
			// echoes as "> key A up".
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			Console.WriteLine("> " + string.Join(" ", w));
			switch (w[0])
			{
				case "wait": PlayerLoop.Run(Number(w[1])); break;
				// The key goes down unless the third word is "up": "key A" holds A and "key A up"
				// lets it go.
				case "key": Input.SetKey(Enum.Parse<KeyCode>(w[1]), w.Length < 3 || w[2] != "up"); break;
				case "axis": CrossPlatformInput.SetAxis(w[1], Number(w[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
				// GetButtonDown is true only when the frame count is one past the press frame, so
				// a frame runs right after the press.
				case "press": new CrossPlatformInput.VirtualButton(w[1], false).Pressed(); PlayerLoop.Frame(); break;
				case "show": Show(); break;
				case "quit": Application.Quit(); break;
				default: Tap(w[0]); break;
			}
		}
		if (!Application.isQuitting) Application.Quit();
	}

	/// <summary>
	/// Invariant culture keeps "0.5" meaning a half whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Taps the button wired to a public method: calls it on the active script that has it.
	static void Tap(string method)
	{
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			// Only a public instance method with no parameters matches; the first script in
			// FindObjectsOfType order that has one gets the call and the search stops.
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
			if (m == null) continue;
			m.Invoke(script, null);
			return;
		}
		Console.WriteLine("no button calls " + method + " in this scene");
	}

	static void Show()
	{
		Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("panels: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name)));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) Console.WriteLine("  " + label.name + ": " + label.text);
	}
}
