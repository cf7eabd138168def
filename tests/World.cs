// Test helper: a fresh start of a scene from the start program's builders, frames, presses and what the screen shows.
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state, so parallel runs are disabled for the assembly.
/// </summary>
public static class World
{
	public static void Start(string scene, int level = 1)
	{
		// Each start gets a new prefs file, so progress saved by one test never reaches another.
		PlayerPrefs.path = Path.GetTempFileName();
		// A fixed seed keeps random spawns the same from run to run.
		UnityEngine.Random.seed = 1;
		Time.timeScale = 1;
		Input.keys.Clear();
		Input.mouseButton = false;
		Input.acceleration = new Vector3(0, 0, 0);
		Application.openedURL = null;
		Application.quit = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.systemLanguage = SystemLanguage.English;
		GameManager.isInitialized = TextLibrary.isInitialized = WindowManager.isInitialized = false;
		GameManager.NewGame();
		GameManager.currentLevel = level;
		Config.LITE_VERSION = true;
		OpenFeintController.achievements.Clear();
		OpenFeintController.highScores.Clear();
		Scenes.Register();
		Engine.Load(scene);
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(); }
	/// <summary>
	/// This assumes 30 frames a second, plus one more frame so the time has fully passed. For
	/// example, 1 s runs 31 frames.
	/// </summary>
	public static void Seconds(float s) { Frames((int)(s * 30) + 1); }

	// Plays a level up to the moment the fade has gone; unless it spawns, no submarine comes and the level never ends.
	public static Simulator Play(int level = 1, bool spawning = false)
	{
		Start(GameManager.LOAD_LEVELS, level);
		Frames(1);
		// Both counters are set after the first frame, once the level has loaded.
		if (!spawning) Simulator.SUBMARINES_GENERATED = Simulator.SUBMARINES_LEVEL_LIMIT = 99;
		while (Simulator.state == Simulator.STATE_OPENING) Frames(1);
		return Find<Simulator>();
	}

	public static void Click(float x, float y)
	{
		// Screen y grows downward while mouse y grows upward, so the value is flipped.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseButton = true;
		// The button is pressed for one frame and released on the next.
		Frames(1);
		Input.mouseButton = false;
		Frames(1);
	}

	public static void Drag(float x, float y1, float y2)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y1, 0);
		Input.mouseButton = true;
		Frames(1);
		// The button stays held while the pointer moves from y1 to y2, and is released a frame
		// later.
		Input.mousePosition = new Vector3(x, Screen.height - y2, 0);
		Frames(1);
		Input.mouseButton = false;
		Frames(1);
	}

	// Presses a GUI button by what it shows, at its centre.
	public static void Click(string label)
	{
		string drawn = GUI.drawn.First(d => d.StartsWith("[" + label + "]"));
		// The last parentheses hold x, y, width and height. "(0, 8, 240, 45)" is clicked at (120,
		// 30.5). First throws if no button has this label.
		float[] r = drawn.Substring(drawn.LastIndexOf('(') + 1).TrimEnd(')').Split(',').Select(float.Parse).ToArray();
		Click(r[0] + r[2] / 2, r[1] + r[3] / 2);
	}

	// Level, score, lives, counters and nuclears.
	public static int[] Progress() { return new[] { GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears }; }

	public static bool Shows(string text) { return GUI.drawn.Any(d => d.Contains(text)); }
	public static T Find<T>() where T : Component { return Engine.objects.Select(go => go.GetComponent(typeof(T))).OfType<T>().FirstOrDefault(); }
	public static GameObject Named(string name) { return Engine.objects.FirstOrDefault(go => go.name == name); }
	// Whether the effect sound played since the last look.
	public static bool Played(string clip)
	{
		bool played = EffectManager.audioSource.oneShots.Any(c => c.name == clip);
		EffectManager.audioSource.oneShots.Clear();
		return played;
	}

	public static GameObject Spawn(GameObject prefab, float x, float y)
	{
		// The 180° turn about Y matches the facing used for spawned objects.
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 180, 0));
	}
}
