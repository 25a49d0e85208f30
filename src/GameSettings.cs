using UnityEngine;

/// <summary>
/// Settings and state shared between the menu and the match.
/// </summary>
public static class GameSettings {

	// The last connection or room error, kept across scenes.
	public static string errorText = string.Empty;

	public static GUIStyle closeButtonStyle = new GUIStyle();
	public static GUIStyle roomBrowserHeadersStyle = new GUIStyle();
	public static GUIStyle createRoomOptionsStyle = new GUIStyle();
}
