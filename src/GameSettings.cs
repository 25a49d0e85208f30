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

	// The local player's team (1 or 2; 0 before picking one) and the room's controller.
	public static int ourTeam;
	public static RoomController rc;

	// The touch controls: the HUD's buttons set these and the player's body acts on them.
	public static bool mobileFiring;
	public static bool mobileJumping;
	public static bool mobileAiming;
	public static bool mobileReloading;
	public static int switchWeaponIndex;
	public static float mouseSensitivity = 1f;

	// Raised when the kill feed or the chat changed, for the HUD to redraw them.
	public static bool updateActionReports;
	public static bool updateChatMessages;
	public static int actionReportsLimit = 5;

	public static string teamAName = "Team A";
	public static string teamBName = "Team B";
	public static Color otherPlayerGUIBoxColor = Color.white;
	public static Color customRedColor = new Color(1f, 0.25f, 0.25f);
}
