// The plain stand-in for the Unity engine: immediate-mode GUI that records what is drawn and hit-tests buttons against the frame's click.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// One GUI call of the frame, in screen (GUI) coordinates.
	public class Drawn {
		public string Kind;
		public Rect Rect;
		public string Text;
		public string Style;
		public bool Enabled;
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		public static bool enabled = true;
		public static int depth;
		internal static Vector2? click;
		static bool clickTaken;
		static List<Drawn> drawn = new List<Drawn>();
		// Open groups: their screen rects; content is offset by the innermost one and clipped to it.
		static readonly List<Rect> groups = new List<Rect>();

		internal static void Begin() { drawn = new List<Drawn>(); clickTaken = false; }
		internal static List<Drawn> End() { return drawn; }
		internal static void ResetState() { enabled = true; groups.Clear(); }

		static Rect Screen(Rect r) {
			if (groups.Count > 0) { var g = groups[groups.Count - 1]; r.x += g.x; r.y += g.y; }
			return r;
		}
		static void Record(string kind, Rect r, string text, GUIStyle style) {
			drawn.Add(new Drawn { Kind = kind, Rect = r, Text = text ?? "", Style = style == null ? "" : style.name, Enabled = enabled });
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			Rect r = Screen(position);
			Record("button", r, text, style);
			if (!enabled || clickTaken || click == null || !r.Contains(click.Value)) return false;
			foreach (var g in groups) if (!g.Contains(click.Value)) return false;
			clickTaken = true;
			return true;
		}
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", Screen(position), text, style); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", Screen(position), image == null ? "" : image.name, null); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static void BeginGroup(Rect position) { BeginGroup(position, null); }
		public static void BeginGroup(Rect position, Texture background) {
			Rect r = Screen(position);
			Record("group", r, background == null ? "" : background.name, null);
			groups.Add(r);
		}
		public static void EndGroup() { if (groups.Count > 0) groups.RemoveAt(groups.Count - 1); }
	}

	public static class GUIUtility {
		// Rotation only changes how things look; the record keeps unrotated rects.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
