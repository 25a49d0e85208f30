// Stand-in for the Mad2Vibration plugin (only imported by the HUD; no device to vibrate).
namespace Mad2Vibration
{
	public static class Vibration { }
}
