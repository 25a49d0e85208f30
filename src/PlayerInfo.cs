using UnityEngine;

/// <summary>
/// One row of a leaderboard or scoreboard table.
/// </summary>
public class PlayerInfo : MonoBehaviour {

	public UILabel rank;
	public UILabel name;
	public UILabel kill;
	public UILabel deaths;
	public UISprite flag;
}
