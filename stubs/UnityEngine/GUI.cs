// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine): nothing is drawn; what a frame's OnGUI drew is kept
// in GUI.drawn for the host to show, and buttons and toolbars hit-test this frame's mouse press (GUI y runs down).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		public static bool changed;
		public static List<string> drawn = new List<string>();
		static Vector2 offset;

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static string Name(Texture t) { return t == null ? "" : "<" + t.name + ">"; }
		internal static void Draw(string what, Rect r) { drawn.Add(what + " " + Place(r)); }

		static bool Pressed(Rect r)
		{
			Vector3 mouse = Input.mousePosition;
			if (!Input.GetMouseButtonDown(0) || !Place(r).Contains(new Vector2(mouse.x, Screen.height - mouse.y))) return false;
			changed = true;
			return true;
		}

		public static void Label(Rect r, string text) { Draw(text, r); }
		public static void Label(Rect r, string text, GUIStyle style) { Draw(text, r); }
		public static void Label(Rect r, GUIContent content, GUIStyle style) { Draw(content.text + " " + Name(content.image), r); }
		public static void DrawTexture(Rect r, Texture t) { Draw(Name(t), r); }
		public static bool Button(Rect r, string text) { Draw("[" + text + "]", r); return Pressed(r); }
		public static bool Button(Rect r, Texture t) { Draw("[" + Name(t) + "]", r); return Pressed(r); }
		public static bool Button(Rect r, Texture t, GUIStyle style) { return Button(r, t); }

		public static int Toolbar(Rect r, int selected, string[] texts, GUIStyle style)
		{
			float w = r.width / texts.Length;
			for (int i = 0; i < texts.Length; i++) if (Button(new Rect(r.x + i * w, r.y, w, r.height), texts[i])) selected = i;
			return selected;
		}

		/// <summary>
		/// The value comes back unchanged, so the bar never moves here, unlike Unity, where
		/// dragging it changes the value.
		/// </summary>
		public static float VerticalScrollbar(Rect r, float value, float size, float top, float bottom)
		{
			Draw("scrollbar " + value + " of " + bottom, r);
			return value;
		}

		// A window's function runs at once, its controls placed relative to the window.
		public static Rect Window(int id, Rect r, WindowFunction function, string title)
		{
			Draw("window " + title, r);
			Vector2 outer = offset;
			offset = new Vector2(outer.x + r.x, outer.y + r.y);
			function(id);
			offset = outer;
			return r;
		}
	}

	public static class GUILayout
	{
		public static Rect Window(int id, Rect r, GUI.WindowFunction function, string title) { return GUI.Window(id, r, function, title); }
		public static void Label(string text) { GUI.Draw(text, new Rect()); }
	}

	public class GUIStyle
	{
		public Font font;
		public float lineHeight = 20;
		/// <summary>
		/// Height is the line count times a fixed 20, ignoring width and font, unlike Unity, which
		/// measures the wrapped text.
		/// </summary>
		public float CalcHeight(GUIContent content, float width) { return content.text.Split('\n').Length * lineHeight; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), window = new GUIStyle(), button = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}
}
