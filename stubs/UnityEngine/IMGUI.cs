// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout). The game's IMGUI windows are never
// shown here: every call draws nothing and returns its default.
namespace UnityEngine
{
	public class GUIStyle { }
	public class GUILayoutOption { }

	public class Event
	{
		/// <summary>
		/// A new Event with the mouse at zero on each read; Unity gives the event being handled in
		/// OnGUI.
		/// </summary>
		public static Event current { get { return new Event(); } }
		public Vector2 mousePosition { get { return Vector2.zero; } }
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(string style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(string style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// Always a 1 by 1 rect at the origin; Unity gives the last control's rect.
		/// </summary>
		public static Rect GetLastRect() { return new Rect(0, 0, 1, 1); }
	}
}
