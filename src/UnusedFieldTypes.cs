using UnityEngine;

// Types that NGUI_Control.4.cs names only as the types of fields it never uses.
public class Health : MonoBehaviour { }
public class WeaponManager : MonoBehaviour { }
public class MatchmakingLevelSelectMenu : MonoBehaviour { }
public class MobileJoystick_Remake : MonoBehaviour { }
public class MyPlayerSetup : MonoBehaviour { }
public class PlayerFeed__ : MonoBehaviour { }
