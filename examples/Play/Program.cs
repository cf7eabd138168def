// The start: a short host program that does the engine's part. It loads the menu, then reads commands from standard input,
// one a line, runs frames with the input they give, and after each prints what the screen shows and a status line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) UnityEngine.Random.seed = int.Parse(args[0]);
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		Scenes.Register();
		Engine.Load(GameManager.LOAD_MENU);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			switch (a[0])
			{
				case "frames": Run(int.Parse(a[1])); break;
				case "click": Press(F(a[1]), F(a[2])); Run(1); Input.mouseButton = false; Run(1); break;
				case "drag":
					Press(F(a[1]), F(a[2]));
					Run(1);
					for (int i = 1; i <= 5; i++) { Move(F(a[1]) + (F(a[3]) - F(a[1])) * i / 5, F(a[2]) + (F(a[4]) - F(a[2])) * i / 5); Run(1); }
					Input.mouseButton = false;
					Run(1);
					break;
				case "key": Input.keys.Add(a[1]); Run(int.Parse(a[2])); Input.keys.Remove(a[1]); break;
				case "tilt": Input.acceleration = new Vector3(F(a[1]), 0, 0); break;
				default: Console.WriteLine("commands: frames N, click X Y, drag X1 Y1 X2 Y2, key right|left|escape N, tilt X, quit"); break;
			}
			Show();
		}
	}

	static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	// GUI pixels from the top left; Unity's mouse y runs up.
	static void Move(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }
	static void Press(float x, float y) { Move(x, y); Input.mouseButton = true; }

	static void Run(int frames)
	{
		for (int i = 0; i < frames && !Application.quit; i++) Engine.Step();
	}

	// A GUITexture's inset, placed from its position in screen fractions (y up), in the GUI pixels `click` takes.
	static string Inset(GameObject go, Rect inset)
	{
		if (inset.width == 0) return "";
		Vector3 at = go.transform.position;
		return " " + new Rect(at.x * Screen.width + inset.x, Screen.height - at.y * Screen.height - inset.y - inset.height, inset.width, inset.height);
	}

	static void Show()
	{
		foreach (string drawn in GUI.drawn) Console.WriteLine("  " + drawn.Replace('\n', ' '));
		foreach (GameObject go in Engine.objects)
		{
			GUIText text = (GUIText)go.GetComponent(typeof(GUIText));
			if (go.active && text != null && text.enabled) Console.WriteLine("  text: " + text.text);
			GUITexture texture = (GUITexture)go.GetComponent(typeof(GUITexture));
			if (go.active && texture != null && texture.enabled) Console.WriteLine("  texture: " + go.name + Inset(go, texture.pixelInset) + " alpha " + texture.color.a.ToString("0.##"));
			if (Engine.visible.Contains(go)) Console.WriteLine("  seen: " + go.name + " " + go.transform.position.x.ToString("0.#") + ", " + go.transform.position.y.ToString("0.#"));
		}
		AudioSource music = MusicManager.audioSource;
		Console.WriteLine("scene " + Application.loadedLevelName + " | state " + Simulator.state + " | level " + GameManager.currentLevel
			+ " | score " + GameManager.currentScore + " | lives " + GameManager.currentLifes + " | counters " + GameManager.currentCounters
			+ " | nuclears " + GameManager.currentNuclears + " | music " + (music != null && music.isPlaying ? music.clip.name : "-")
			+ " | url " + (Application.openedURL ?? "-"));
	}
}
