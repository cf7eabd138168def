// Stand-in for the Unity engine's device and player services (UnityEngine): input, time, screen, application,
// player preferences and resources. The host sets the input before a frame; preferences live in a plain file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Input answers from key and mouse state the host sets, where "down" means held now but not at
	/// the last EndFrame; other values are fixed or host-set.
	/// </summary>
	public enum KeyCode { Escape }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English, Spanish, Other }

	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>();
		public static bool mouseButton;
		public static Vector3 mousePosition, acceleration;
		static HashSet<string> lastKeys = new HashSet<string>();
		static bool lastMouseButton;

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { string name = key.ToString().ToLowerInvariant(); return keys.Contains(name) && !lastKeys.Contains(name); }
		/// <summary>
		/// The button argument is ignored, unlike Unity, which reports each button separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseButton; }
		public static bool GetMouseButtonDown(int button) { return mouseButton && !lastMouseButton; }

		internal static void EndFrame()
		{
			lastKeys = new HashSet<string>(keys);
			lastMouseButton = mouseButton;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed thirtieth of a second times timeScale, unlike Unity, which measures the
		/// real frame time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 30f; } }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
		public static string loadedLevelName;
		public static string openedURL;
		public static bool quit;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL " + url);
		}

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { quit = true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// The file the host names; what it holds is read at once.
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (File.Exists(file)) foreach (string line in File.ReadAllLines(file)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			}
		}

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Textures are the PNGs under Resources/ beside the program; their size is read from the PNG header.
	public static class Resources
	{
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string name) { return Load(name, typeof(Texture2D)); }

		/// <summary>
		/// This ignores the type argument, unlike Unity, which filters by it.
		/// </summary>
		public static Object Load(string name, Type type)
		{
			string file = Path.Combine(Root, name + ".png");
			return File.Exists(file) ? Png(file) : null;
		}

		public static Object[] LoadAll(string folder, Type type)
		{
			string dir = Path.Combine(Root, folder);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(Png).ToArray();
		}

		static Object Png(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = Path.GetFileNameWithoutExtension(file) };
		}
	}
}
