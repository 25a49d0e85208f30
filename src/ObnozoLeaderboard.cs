/*
 * Exposes the leaderboard row widgets that ObnozoDataBase fills by index.
 */
using UnityEngine;

public class ObnozoLeaderboard : MonoBehaviour {

	public PlayerInfo[] playerInfos;
	public static ObnozoLeaderboard Static;

	void Awake () 
	{
		Static = this;
	}

	
}
