using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Runs the match in a room, created by the menu once the map has loaded.
/// </summary>
public class RoomController : MonoBehaviour {

	public static RoomController Static;

	public Transform[] teamASpawnPoints;
	public Transform[] teamBSpawnPoints;
	public Networked_Spawner networkedSpawner;
	public bool showScoreBoard;
	public PlayerNetwork ourPlayer;

	void Awake()
	{
		Static = this;
		GameSettings.rc = this;
		GameObject spawner = GameObject.Find("GameManager/BotSystem/Spawner");
		if (spawner != null)
			networkedSpawner = spawner.GetComponent<Networked_Spawner>();
	}

	// The bots' details live in the room's properties, so every client reads the same.
	public void AddBotsInfoToRoom(int botID, string name, int countryID, int teamID, int weaponIndex)
	{
		Hashtable info = new Hashtable();
		info["AIName" + botID] = name;
		info["AICountry" + botID] = countryID;
		info["AITeam" + botID] = teamID;
		info["AIWeapon" + botID] = weaponIndex;
		info["AIKill" + botID] = 0;
		info["AIDeath" + botID] = 0;
		PhotonNetwork.room.SetCustomProperties(info);
	}

	int AIProperty(string key, int botID)
	{
		object value = PhotonNetwork.room.CustomProperties[key + botID];
		return value == null ? 0 : (int)value;
	}

	public string GetAIName(int botID) { return (string)PhotonNetwork.room.CustomProperties["AIName" + botID]; }
	public int GetAICountryID(int botID) { return AIProperty("AICountry", botID); }
	public int GetAIKillCount(int botID) { return AIProperty("AIKill", botID); }
	public int GetAIDeathCount(int botID) { return AIProperty("AIDeath", botID); }
	public int GetAIWeaponIndex(int botID) { return AIProperty("AIWeapon", botID); }

	/// <summary>A bot died: its death, and the kill of a bot that killed it, are counted in the room
	/// and on the bots.</summary>
	public void AddAIKillDeath(int deadBotID, int killerID)
	{
		Hashtable counts = new Hashtable();
		counts["AIDeath" + deadBotID] = GetAIDeathCount(deadBotID) + 1;
		if (killerID >= 500000)
			counts["AIKill" + killerID] = GetAIKillCount(killerID) + 1;
		PhotonNetwork.room.SetCustomProperties(counts);
		foreach (PlayerNetworkInfo bot in FindObjectsOfType<PlayerNetworkInfo>())
		{
			if (bot.playerID == deadBotID) bot.deathCount = GetAIDeathCount(deadBotID);
			if (bot.playerID == killerID) bot.killCount = GetAIKillCount(killerID);
		}
	}

	// Bots are made once per room; a later call (a new master) only collects them.
	public bool IsRespanwable()
	{
		return PhotonNetwork.room.CustomProperties["AISpawned"] == null;
	}

	public void AIRespawn()
	{
		Hashtable spawned = new Hashtable();
		spawned["AISpawned"] = true;
		PhotonNetwork.room.SetCustomProperties(spawned);
	}

	public void ShowScoreboard()
	{
		showScoreBoard = true;
	}
}
