using UnityEngine;

/// <summary>
/// Bot details read by the scoreboard, name labels and weapon setup; playerID holds the
/// 500000-offset bot ID.
/// </summary>
public class PlayerNetworkInfo : MonoBehaviour {

    public int teamID; //TEAMLERE AYIRMA ICIN
    public string playerName;
    public int playerID;
    public int killCount;
    public int deathCount;
    public int countryID;
    public int strike;
    public int weaponIndex;

	// Use this for initialization
	void Start () {
	
	}
	
	
}
