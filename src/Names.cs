/// <summary>
/// The player names of one country, for the opponents the menu makes up.
/// </summary>
[System.Serializable]
public class Names {

	public string[] names;
}
