using DranoVel;
using UnityEngine;

/// <summary>A match joined from the menu by quick play, with players and bots made as the game makes them.</summary>
public abstract class MatchTest : MenuTest
{
	protected static RoomController Rc { get { return RoomController.Static; } }

	protected static void SetRoom(string key, object value)
	{
		ExitGames.Client.Photon.Hashtable h = new ExitGames.Client.Photon.Hashtable();
		h[key] = value;
		PhotonNetwork.room.SetCustomProperties(h);
	}

	/// <summary>Quick play into a TDM room; the scoreboard picks a team and spawns the player.
	/// Unless asked for, the room is marked as having its bots, so only the test's own come.</summary>
	protected void JoinMatch(bool bots = false)
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "wait 0.3", "click ConnectMenu.QuickJoinTDM");
		UntilMapLoaded();
		if (!bots) Rc.AIRespawn();
		UntilSpawned();
	}

	protected static void UntilSpawned()
	{
		for (int i = 0; i < 300 && (Rc.ourPlayer == null || Rc.currentRespawnTime >= 0f); i++) FrameLoop.Step();
		FrameLoop.Step();
	}

	/// <summary>The player out of the bots' sight, for tests that place their own target.</summary>
	protected static void PlayerAway()
	{
		Rc.ourPlayer.transform.position = new Vector3(1000, 0, 1000);
	}

	// A human player's body of the given team, with full health and no armour.
	protected static PlayerNetwork Player(int team, Vector3 at)
	{
		PlayerNetwork player = PhotonNetwork.Instantiate("Player", at, Quaternion.identity, 0).GetComponent<PlayerNetwork>();
		player.GetComponent<PlayerNetworkInfo>().teamID = team;
		player.lb_health = 1000;
		player.armor = 0;
		return player;
	}

	// One bot made the way the spawner makes each of its six.
	protected static Mob Bot(int team, int id, Vector3 at)
	{
		GameObject go = PhotonNetwork.InstantiateSceneObject(team == 1 ? "SoldierA" : "SoldierB", at, Quaternion.identity, 0, null);
		RoomController.Static.AddBotsInfoToRoom(500000 + id, "Bot" + id, 3, team, 4);
		Mob mob = go.GetComponent<Mob>();
		mob.SendInfoToOthers(500000 + id);
		mob.GetWeaponIndex();
		go.GetComponent<Enemy_Reset>().SetColliderTags();
		return mob;
	}

	protected void StartSinglePlayer()
	{
		StartMenu();
		Do("click ConnectMenu.SinglePlayer");
		UntilMapLoaded();
	}

	/// <summary>The player on a team, spawned as the scoreboard's team buttons do.</summary>
	protected PlayerNetwork Spawn(int team)
	{
		Do("click RoomController.PrepareRespawn " + team + " True", "wait 2.1");
		return RoomController.Static.ourPlayer;
	}
}
