// Stand-in for Hellmade's Eazy Sound Manager (only imported by the HUD).
namespace Hellmade.Sound
{
	public static class EazySoundManager { }
}
