// Stand-in for I2 Localization (only imported by the HUD).
namespace I2.Loc
{
	public static class LocalizationManager { }
}
