using UnityEngine;

/// <summary>
/// Settings and state shared between the menu and the match.
/// </summary>
public static class GameSettings {

	// The last connection or room error, kept across scenes.
	public static string errorText = string.Empty;

	// The local player's team (1 or 2; 0 before picking one) and the room's controller.
	public static int ourTeam;
	public static RoomController rc;

	public static GUIStyle closeButtonStyle = new GUIStyle();
	public static GUIStyle roomBrowserHeadersStyle = new GUIStyle();
	public static GUIStyle createRoomOptionsStyle = new GUIStyle();
}
