// Stand-in for the Unity engine: the immediate-mode GUI of the test menus (GUI, GUISkin, GUIStyle,
// GUIStyleState, FontStyle, TextAnchor). Nothing is drawn; the host presses a button by its label (GUI.Press),
// and that button returns true once, in the next frame's OnGUI.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3,
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8,
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUISkin : ScriptableObject
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;

		// the label the host pressed, for the next frame's OnGUI; the labels drawn in this frame's
		static string pressed;
		static bool pressing;
		static readonly System.Collections.Generic.List<string> drawn = new System.Collections.Generic.List<string>();

		// For the host: the button with this label returns true once in the next frame's OnGUI.
		public static void Press(string label)
		{
			pressed = label;
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add(text);
			if (!pressing || text != pressed)
				return false;
			pressed = null;
			Debug.Log("GUI button pressed: " + text);
			return true;
		}

		// PlayerLoop: before and after the OnGUI calls of a frame; a press that found no button is told.
		internal static void BeginFrame()
		{
			pressing = pressed != null;
			drawn.Clear();
		}

		internal static void EndFrame()
		{
			if (pressing && pressed != null)
			{
				Debug.LogWarning("no GUI button '" + pressed + "'; buttons: " + string.Join(", ", drawn));
				pressed = null;
			}
			pressing = false;
		}

		public static void Box(Rect position, string text)
		{
		}

		public static void Label(Rect position, string text)
		{
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}
}
