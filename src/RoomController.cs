using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// One kill feed line: killer, the weapon (its gun index), victim, and the killer's streak.
/// </summary>
public class ActionReport {

	public string leftText;
	public string leftTextColor;
	public int middleText;
	public string rightText;
	public string rightTextColor;
	public int strike;
}

/// <summary>
/// Runs the match in a room, created by the menu once the map has loaded: the round and its end,
/// the teams and their scores, spawning the player, kills and the kill feed. Bots (IDs from
/// 500000) keep their details and counts in the room's properties.
/// </summary>
public class RoomController : Photon.MonoBehaviour {

	public static RoomController Static;

	public string playerPrefab = "Player";
	public Transform[] teamASpawnPoints;
	public Transform[] teamBSpawnPoints;
	public Networked_Spawner networkedSpawner;
	public MultiplayerChat mc;
	public BuyMenu bm;
	private Scoreboard scoreboard;

	public string currentGameMode;
	public float roundDuration;
	public int killLimit;
	public float currentRoundTime;
	public string roundTimeString = "";
	public int roundEndTime;
	// 0 while the round runs; 1 or 2 for the winning team; 3 for a draw (and every FFA end).
	public int currentGameStatus;
	public int teamAScore;
	public int teamBScore;
	public bool nationFight;

	public List<PhotonPlayer> teamAPlayers = new List<PhotonPlayer>();
	public List<PhotonPlayer> teamBPlayers = new List<PhotonPlayer>();
	public List<GameObject> teamAPlayersAll = new List<GameObject>();
	public List<GameObject> teamBPlayersAll = new List<GameObject>();
	public string spectatorNames = "";
	public int ourTeam;

	public PlayerNetwork ourPlayer;
	public float waitBeforeRespawn = 2f;
	public float currentRespawnTime = -1f;
	private int respawnTeam;
	public bool resetledi;
	public bool showScoreBoard;
	public bool showOptions;
	public bool showBuyMenu;
	public bool leavingRoom;

	public List<ActionReport> actionReports = new List<ActionReport>();

	public int currentHP { get { return ourPlayer != null ? (int)ourPlayer.lb_health : 0; } }
	public int currentArmor { get { return ourPlayer != null ? (int)ourPlayer.armor : 0; } }

	void Awake()
	{
		Static = this;
		GameSettings.rc = this;
		mc = GetComponent<MultiplayerChat>();
		bm = GetComponent<BuyMenu>();
		GameObject spawner = GameObject.Find("GameManager/BotSystem/Spawner");
		if (spawner != null)
			networkedSpawner = spawner.GetComponent<Networked_Spawner>();
		// Found before its Start switches it off; it works on this room.
		scoreboard = FindObjectOfType<Scoreboard>();
		if (scoreboard != null)
			scoreboard.rc = this;
	}

	void Start()
	{
		// The menu held the room's messages back while the map loaded.
		PhotonNetwork.isMessageQueueRunning = true;
		Hashtable room = PhotonNetwork.room.CustomProperties;
		currentGameMode = (string)room["GameMode"];
		roundDuration = (float)room["RoundDuration"];
		killLimit = room["KillLimit"] == null ? -1 : (int)room["KillLimit"];
		roundEndTime = (int)roundDuration;
		nationFight = PlayerPrefs.GetInt("NationMatch", 0) == 1;
		if (PhotonNetwork.isMasterClient && room["RoundStart"] == null)
			SetRoom("RoundStart", PhotonNetwork.time);
		Hashtable scores = new Hashtable();
		scores["Kills"] = 0;
		scores["Deaths"] = 0;
		PhotonNetwork.player.SetCustomProperties(scores);
		NewLife();
	}

	// Full health and the armour bought in the armory.
	void NewLife()
	{
		Hashtable life = new Hashtable();
		life["PlayerHP"] = 1000;
		life["PlayerArmor"] = PlayerPrefs.GetInt("ArmorValue", 150);
		PhotonNetwork.player.SetCustomProperties(life);
	}

	void Update()
	{
		Hashtable room = PhotonNetwork.room == null ? new Hashtable() : PhotonNetwork.room.CustomProperties;
		teamAScore = room["TeamAScore"] == null ? 0 : (int)room["TeamAScore"];
		teamBScore = room["TeamBScore"] == null ? 0 : (int)room["TeamBScore"];
		if (room["RoundStart"] != null)
			currentRoundTime = Mathf.Max(0f, roundDuration - (float)(PhotonNetwork.time - (double)room["RoundStart"]));
		roundTimeString = string.Format("{0:00}:{1:00}", (int)currentRoundTime / 60, (int)currentRoundTime % 60);
		if (currentGameStatus == 0 && room["RoundStart"] != null && (currentRoundTime <= 0f || KillLimitReached()))
			EndRound();
		if (currentRespawnTime >= 0f)
		{
			currentRespawnTime -= Time.deltaTime;
			if (currentRespawnTime < 0f)
			{
				currentRespawnTime = -1f;
				MakePlayer(respawnTeam);
			}
		}
	}

	bool KillLimitReached()
	{
		if (killLimit <= 0)
			return false;
		if (currentGameMode == "TDM")
			return teamAScore >= killLimit || teamBScore >= killLimit;
		foreach (PlayerNetworkInfo info in FindObjectsOfType<PlayerNetworkInfo>())
			if (info.killCount >= killLimit)
				return true;
		return false;
	}

	// The team with more kills wins; an FFA round just ends. The team of the match's best player
	// (most kills) shows the MVP badge.
	public void EndRound()
	{
		currentGameStatus = currentGameMode == "TDM" && teamAScore != teamBScore ? (teamAScore > teamBScore ? 1 : 2) : 3;
		foreach (DranoVel.Enemy_Master bot in FindObjectsOfType<DranoVel.Enemy_Master>())
			bot.stopAI = true;
		object kills = PhotonNetwork.player.CustomProperties["Kills"];
		int best = kills == null ? 0 : (int)kills, mvpTeam = best > 0 ? ourTeam : 0;
		foreach (PlayerNetworkInfo info in FindObjectsOfType<PlayerNetworkInfo>())
		{
			int botKills = info.playerID >= 500000 ? GetAIKillCount(info.playerID) : 0;
			if (botKills > best) { best = botKills; mvpTeam = info.teamID; }
		}
		if (NGUI_Control.Static != null)
			NGUI_Control.Static.MVP(mvpTeam);
	}

	/// <summary>The replay after a finished round: a new round, scores from zero, its reward not
	/// yet paid, the bots fight again.</summary>
	public void BotPlay()
	{
		NGUI_Control.coinVerdi = false;
		if (PhotonNetwork.isMasterClient)
		{
			Hashtable round = new Hashtable();
			round["RoundStart"] = PhotonNetwork.time;
			round["TeamAScore"] = 0;
			round["TeamBScore"] = 0;
			PhotonNetwork.room.SetCustomProperties(round);
		}
		currentGameStatus = 0;
		foreach (DranoVel.Enemy_Master bot in FindObjectsOfType<DranoVel.Enemy_Master>())
			bot.stopAI = false;
	}

	/// <summary>Joins the team and spawns the player there.</summary>
	public void PrepareRespawn(int team, bool spawn)
	{
		ourTeam = team;
		GameSettings.ourTeam = team;
		Hashtable setTeam = new Hashtable();
		setTeam["Team"] = team;
		PhotonNetwork.player.SetCustomProperties(setTeam);
		RefreshPlayerList_AI();
		if (spawn)
			SpawnPlayer(team);
	}

	/// <summary>The player comes in on the team after waitBeforeRespawn seconds.</summary>
	public void SpawnPlayer(int team)
	{
		respawnTeam = team;
		currentRespawnTime = waitBeforeRespawn;
	}

	void MakePlayer(int team)
	{
		if (ourPlayer != null)
			Destroy(ourPlayer.gameObject);
		Transform[] points = team == 2 ? teamBSpawnPoints : teamASpawnPoints;
		// In the campaign the player starts at the last saved checkpoint.
		Transform point = CheckpointManager.Instance != null ? CheckpointManager.Instance.lastCheckPoint : points[Random.Range(0, points.Length)];
		NewLife();
		GameObject body = PhotonNetwork.Instantiate(playerPrefab, point.position, point.rotation, 0);
		PlayerNetworkInfo info = body.GetComponent<PlayerNetworkInfo>();
		info.teamID = team;
		info.playerID = PhotonNetwork.player.ID;
		info.playerName = PhotonNetwork.player.NickName;
		info.countryID = PlayerPrefs.GetInt("UlkeInt", 0);
		ourPlayer = body.GetComponent<PlayerNetwork>();
		// The campaign's monster hunts this body.
		foreach (Monster monster in FindObjectsOfType<Monster>())
			monster.player = body;
		RefreshPlayerList_AI();
		// The campaign's enemies come from that checkpoint's spawner.
		if (CheckpointManager.Instance != null)
			CheckpointManager.Instance.StartCheckpoints();
		// The equipped gun's skills apply to the new body.
		if (NGUI_Control.Static != null)
			NGUI_Control.Static.SkillUpdate();
	}

	/// <summary>Rebuilds the team lists from the players and bots in the match.</summary>
	public void RefreshPlayerList_AI()
	{
		teamAPlayers.Clear(); teamBPlayers.Clear(); teamAPlayersAll.Clear(); teamBPlayersAll.Clear();
		object team = PhotonNetwork.player.CustomProperties["Team"];
		if (team != null && (int)team == 1) teamAPlayers.Add(PhotonNetwork.player);
		if (team != null && (int)team == 2) teamBPlayers.Add(PhotonNetwork.player);
		foreach (PlayerNetworkInfo info in FindObjectsOfType<PlayerNetworkInfo>())
		{
			if (info.teamID == 1) teamAPlayersAll.Add(info.gameObject);
			if (info.teamID == 2) teamBPlayersAll.Add(info.gameObject);
		}
	}

	void SetRoom(string key, object value)
	{
		Hashtable props = new Hashtable();
		props[key] = value;
		PhotonNetwork.room.SetCustomProperties(props);
	}

	// The bot or the player with that ID (bots from 500000), if it is in the match.
	PlayerNetworkInfo Info(int id)
	{
		foreach (PlayerNetworkInfo info in FindObjectsOfType<PlayerNetworkInfo>())
			if (info.playerID == id)
				return info;
		return null;
	}

	string Name(int id) { return id >= 500000 ? GetAIName(id) : PhotonNetwork.player.NickName; }

	int Team(int id)
	{
		object team = id >= 500000 ? PhotonNetwork.room.CustomProperties["AITeam" + id] : PhotonNetwork.player.CustomProperties["Team"];
		return team == null ? 0 : (int)team;
	}

	/// <summary>A kill: the victim's death and the killer's kill are counted (bots in the room,
	/// the player in its properties and career stats), the killer's team scores, and the kill
	/// feed gets the line. A killer ID below 0 is no one (a stray bullet).</summary>
	public void Kill(int killerID, int victimID, int weaponIndex, bool headshot = false)
	{
		PlayerNetworkInfo killer = Info(killerID), victim = Info(victimID);
		Count(victimID, "AIDeath", "Deaths");
		if (victim != null) { victim.deathCount++; victim.strike = 0; }
		if (victimID == PhotonNetwork.player.ID)
		{
			StatisticManager.Static.SetDeathCount(StatisticManager.Static.GetDeathCount() + 1);
			// The kill cam shows the gun that killed the player.
			if (NGUI_Control.Static != null) NGUI_Control.Static.KillCam_Order(weaponIndex);
		}
		if (killerID < 0)
			return;
		Count(killerID, "AIKill", "Kills");
		if (killer != null) { killer.killCount++; killer.strike++; }
		if (killerID == PhotonNetwork.player.ID)
		{
			StatisticManager.Static.SetKillCount(StatisticManager.Static.GetKillCount() + 1);
			if (RewardSystem.Static != null) RewardSystem.Static.KillEkle(headshot);
			// The banner: a headshot (0), or the kill streak.
			if (NGUI_Control.Static != null) NGUI_Control.Static.ComboTextGoster(headshot ? 0 : (killer == null ? 1 : killer.strike), Name(victimID));
		}
		int killerTeam = Team(killerID), victimTeam = Team(victimID);
		if (killerTeam != victimTeam)
			SetRoom(killerTeam == 2 ? "TeamBScore" : "TeamAScore", (killerTeam == 2 ? teamBScore : teamAScore) + 1);
		actionReports.Insert(0, new ActionReport {
			leftText = Name(killerID), leftTextColor = TeamColor(killerTeam), middleText = weaponIndex,
			rightText = Name(victimID), rightTextColor = TeamColor(victimTeam), strike = killer == null ? 1 : killer.strike });
		if (actionReports.Count > GameSettings.actionReportsLimit)
			actionReports.RemoveAt(actionReports.Count - 1);
		GameSettings.updateActionReports = true;
		Update();
	}

	void Count(int id, string botKey, string playerKey)
	{
		if (id >= 500000)
		{
			// In ghost mode the one bot is the opponent, whose kills and deaths are the match's score.
			if (Networked_Spawner.Static != null && Networked_Spawner.Static.ghostMode)
			{
				if (botKey == "AIKill") Networked_Spawner.Static.ghostKill++;
				else Networked_Spawner.Static.ghostDeath++;
			}
			SetRoom(botKey + id, AIProperty(botKey, id) + 1);
			return;
		}
		Hashtable props = new Hashtable();
		object count = PhotonNetwork.player.CustomProperties[playerKey];
		props[playerKey] = (count == null ? 0 : (int)count) + 1;
		PhotonNetwork.player.SetCustomProperties(props);
	}

	// NGUI colour codes: own team green, the other red.
	static string TeamColor(int team) { return team == GameSettings.ourTeam ? "[00FF00]" : "[FF0000]"; }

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

	// Bots are made once per room; a later call (a new master) only collects them.
	public bool IsRespanwable()
	{
		return PhotonNetwork.room.CustomProperties["AISpawned"] == null;
	}

	public void AIRespawn()
	{
		SetRoom("AISpawned", true);
	}

	// The scoreboard redraws each time it is switched on.
	public void ShowScoreboard()
	{
		showScoreBoard = true;
		if (scoreboard == null)
			return;
		scoreboard.enabled = false;
		scoreboard.enabled = true;
	}

	// Leaving the room takes the player back to the menu.
	void OnLeftRoom()
	{
		PhotonNetwork.offlineMode = false;
		SceneManager.LoadScene(0);
	}
}
