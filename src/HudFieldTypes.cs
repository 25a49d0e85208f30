using UnityEngine;

// Game components that the HUD (NGUI_Control) names only as the types of fields it never uses;
// they need no members.
public class Health : MonoBehaviour { }
public class WeaponManager : MonoBehaviour { }
public class MatchmakingLevelSelectMenu : MonoBehaviour { }
public class MobileJoystick_Remake : MonoBehaviour { }
public class MyPlayerSetup : MonoBehaviour { }
public class PlayerFeed__ : MonoBehaviour { }
