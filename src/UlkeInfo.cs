/// <summary>
/// The countries: each one's name and flag sprite, by country number.
/// </summary>
[System.Serializable]
public class UlkeInfo {

	public string[] name;
	public string[] spriteName;
}
