// Stand-in for Mad Level Manager (only imported by the HUD).
namespace MadLevelManager
{
	public static class MadLevel { }
}
