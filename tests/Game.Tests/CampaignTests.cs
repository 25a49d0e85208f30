/*
 * Plays the single-player campaign, the first-run tutorial and the VS match from the menu. It
 * checks waves, kills, rewards, pickups, checkpoints, level results and the return to the menu.
 * StartCampaign waits until the player has spawned; the tests then move time with wait, move the
 * player with walk and press HUD buttons by name. PlayerPrefs seeded before the start set the
 * saved checkpoint, coins, tutorial progress and level, and the same keys are read back
 * afterwards. Distances along the map are multiples of MatchScenes.CheckpointGap.
 */
using System.Linq;
using DranoVel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The single-player campaign, the tutorial match and the VS match, started from the menu.</summary>
public class CampaignTests : MatchTest
{
	/// <summary>
	/// Returns NGUI_Control.Static on each read, so it follows the HUD of the scene currently
	/// loaded.
	/// </summary>
	static NGUI_Control Hud { get { return NGUI_Control.Static; } }

	// The campaign from the menu, the player spawned at its checkpoint.
	void StartCampaign()
	{
		StartSinglePlayer();
		UntilSpawned();
	}

	/// <summary>
	/// Every enemy with an active Enemy_Health in the scene. Inactive pooled enemies are not
	/// returned, so an empty result means all of them are put away.
	/// </summary>
	static Enemy_Health[] Enemies() { return Object.FindObjectsOfType<Enemy_Health>(); }

	/// <summary>
	/// Spawn position of checkpoint i, taken from the manager's list.
	/// </summary>
	static Vector3 Checkpoint(int i) { return CheckpointManager.Instance.checkpoints[i].position; }

	[Fact]
	public void WavesOfPooledEnemiesComeAndAKillCountsPaysXpAndDropsAPickup()
	{
		StartCampaign();
		Assert.Equal(Checkpoint(0), Rc.ourPlayer.transform.position);
		Do("wait 2");
		// The first wave has started with exactly one enemy. Its AI is stopped and it is warped
		// eight units ahead so that firing straight on kills it.
		Assert.Equal(1, SingleplayerModeScript.Instance.DalgaID);
		Enemy_Health enemy = Assert.Single(Enemies());
		enemy.GetComponent<Enemy_Master>().stopAI = true;
		enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Warp(Rc.ourPlayer.transform.position + new Vector3(0, 0, 8));
		// Firing is held through the mobile flag for 1.5 seconds. The single kill pays 20 XP and
		// leaves exactly one pickup active across all the drop pools.
		Do("type GameSettings.mobileFiring True", "wait 1.5", "type GameSettings.mobileFiring False");
		Assert.Equal(1, Hud.sp_DeadPlayerCount);
		Assert.Equal(20, PlayerPrefs.GetInt("ToplananEXP"));
		ProbsPoolManager drops = ProbsPoolManager.Instance;
		Assert.Single(drops.healtBoxs.Concat(drops.armorBoxs).Concat(drops.ammoBoxs).Concat(drops.moneyBoxs)
			.Concat(new[] { drops.moneyBags, drops.healthKit }), box => box.activeSelf);
		// Twenty seconds later the second wave has arrived with two enemies.
		Do("wait 20");
		Assert.Equal(2, SingleplayerModeScript.Instance.DalgaID);
		Assert.Equal(2, Enemies().Length);
	}

	[Fact]
	public void AnEnemyThatReachesThePlayerStrikesIt()
	{
		StartCampaign();
		Do("wait 2");
		PlayerNetwork player = Rc.ourPlayer;
		// Health and armour are summed because a blow may come off either one.
		float before = player.lb_health + player.armor;
		Assert.Single(Enemies()).GetComponent<UnityEngine.AI.NavMeshAgent>().Warp(player.transform.position + new Vector3(0, 0, 1.5f));
		Do("wait 3");
		Assert.True(player.lb_health + player.armor < before);
	}

	[Fact]
	public void AnArcherShootsThePlayerFromAfarFiftyABullet()
	{
		StartCampaign();
		PlayerNetwork player = Rc.ourPlayer;
		float before = player.lb_health + player.armor;
		Enemy_Pooling.Instance.SpawnEnemy(player.transform.position + new Vector3(0, 0, 12), 3);
		Do("wait 3");
		float lost = before - player.lb_health - player.armor;
		// Each archer hit costs 50, so any loss must be a whole multiple of 50.
		Assert.True(lost > 0 && lost % 50 == 0);
	}

	[Fact]
	public void TheMoneyBagAndTheHealthKitPayOutByVideoAndADroppedBoxIsPickedUp()
	{
		StartCampaign();
		PlayerNetwork player = Rc.ourPlayer;
		int coins = PlayerPrefs.GetInt("TotalCoin");
		// The money bag pays 200 coins through its video and then hides. The health kit raises
		// health above 300. A health box reached at 300 health gives 550, which is +250.
		ProbsPoolManager.Instance.DropMoneyBagVideo(player.transform.position);
		Do("wait 0.2");
		Assert.True(Shown(Hud.moneyBagVideoButton));
		Do("click NGUI_Control.MoneyBagVideoIzle", "wait 2");
		Assert.Equal(coins + 200, PlayerPrefs.GetInt("TotalCoin"));
		Assert.False(ProbsPoolManager.Instance.moneyBags.activeSelf);
		player.lb_health = 300;
		ProbsPoolManager.Instance.DropHealthKit(player.transform.position);
		Do("wait 0.2", "click NGUI_Control.HealthVideoIzle", "wait 3");
		Assert.True(player.lb_health > 300);
		Assert.False(ProbsPoolManager.Instance.healthKit.activeSelf);
		player.lb_health = 300;
		ProbsPoolManager.Instance.DropHealthBox(player.transform.position);
		Do("wait 0.5");
		Assert.Equal(550f, player.lb_health);
		Assert.False(ProbsPoolManager.Instance.healtBoxs[0].activeSelf);
	}

	[Fact]
	public void ACheckpointIsSavedForCoinsOrAVideoAndTheNextStartBeginsThere()
	{
		// At 999 coins the first save is refused and nothing is charged. At exactly 1000 the save
		// succeeds, checkpoint 1 is stored and the balance drops to 0.
		PlayerPrefs.SetInt("TotalCoin", 999);
		StartCampaign();
		Do("walk 0 " + MatchScenes.CheckpointGap);
		Assert.True(Shown(Hud.checkpointAnswer));
		Do("click NGUI_Control.SaveCheckpointWithMoney");
		Assert.Equal(0, PlayerPrefs.GetInt("Checkpoint"));
		Assert.Equal(999, PlayerPrefs.GetInt("TotalCoin"));
		PlayerPrefs.SetInt("TotalCoin", 1000);
		Do("click NGUI_Control.SaveCheckpointWithMoney");
		Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
		Assert.False(Shown(Hud.checkpointAnswer));
		// At the second gap the video saves checkpoint 2. After leaving and restarting, the player
		// spawns there.
		Do("walk 0 " + 2 * MatchScenes.CheckpointGap, "click NGUI_Control.SaveCheckpointWithVideo", "wait 2");
		Assert.Equal(2, PlayerPrefs.GetInt("Checkpoint"));
		Do("click NGUI_Control.LeaveRoom", "wait 3");
		StartCampaign();
		Assert.Equal(Checkpoint(2), Rc.ourPlayer.transform.position);
	}

	/// <summary>
	/// Cases: a saved 1 is kept, while 3 lies past the map's checkpoints and falls back to 0.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 0)]
	public void ASavedCheckpointOutsideTheMapStartsAtTheFirst(int saved, int start)
	{
		PlayerPrefs.SetInt("Checkpoint", saved);
		StartCampaign();
		Assert.Equal(Checkpoint(start), Rc.ourPlayer.transform.position);
	}

	[Fact]
	public void ThePlayersDeathPutsTheEnemiesAwayAndTheWavesComeAgainAfterTheRespawn()
	{
		StartCampaign();
		Do("wait 2");
		Assert.NotEmpty(Enemies());
		// 5000 damage kills the player outright. After twelve seconds no enemy is active and the
		// native-ad screen shows; replaying brings the waves back.
		Rc.ourPlayer.DamageGhost(new float[] { 5000, 0 }, Rc.ourPlayer.transform.position);
		Do("wait 12");
		Assert.Empty(Enemies());
		Assert.True(Shown(Hud.nativeEkrani));
		Do("click NGUI_Control.SpawnPlayerNGUI_REPLAY", "wait 4");
		Assert.False(Rc.ourPlayer.playerKilled);
		Assert.NotEmpty(Enemies());
	}

	[Fact]
	public void TheEndPointFinishesTheLevelWithItsResultsAndLeadsBackToTheMenu()
	{
		// Starting at checkpoint 2 and walking one more gap reaches the end point. The 12 kills,
		// 30 collected XP and level 1 are seeded so the results can be checked.
		PlayerPrefs.SetInt("Checkpoint", 2);
		PlayerPrefs.SetInt("PlayerLVL", 1);
		StartCampaign();
		Hud.sp_DeadPlayerCount = 12;
		PlayerPrefs.SetInt("ToplananEXP", 30);
		Do("walk 0 " + 3 * MatchScenes.CheckpointGap, "wait 25");
		Assert.Empty(Enemies());
		// Finishing clears the death stat and the saved checkpoint and records map 1 as the last
		// played. It moves the 30 collected XP into PlayerXP, and 12 kills earn 2 stars.
		Assert.Equal(0, PlayerPrefs.GetInt("Death_Stat"));
		Assert.Equal(0, PlayerPrefs.GetInt("Checkpoint"));
		Assert.Equal("杀死 12", Hud.sp_FinishKill.text);
		Assert.Equal("波次1 / 1", Hud.sp_FinishWavesText.text);
		Assert.Equal(2, Hud.sp_EarnedStars.Count(star => star.activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt("SingleMapLast"));
		Assert.Equal(30f, PlayerPrefs.GetFloat("PlayerXP"));
		Assert.True(Shown(Hud.continueToMenu));
		Do("click NGUI_Control.SingleplayerGoToMainMenu", "wait 3");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(5, 0)]
	[InlineData(6, 1)]
	[InlineData(26, 5)]
	public void TheLevelsStarsComeFromItsKills(int kills, int stars)
	{
		PlayerPrefs.SetInt("Checkpoint", 2);
		StartCampaign();
		Hud.sp_DeadPlayerCount = kills;
		Do("walk 0 " + 3 * MatchScenes.CheckpointGap, "wait 7");
		Assert.Equal(stars, Hud.sp_EarnedStars.Count(star => star.activeSelf));
	}

	[Fact]
	public void AGunOnTheFloorIsOfferedAndTakenInHand()
	{
		StartCampaign();
		// Walking onto the floor gun shows the take button. Taking the gun makes its gunID the
		// current weapon, and walking back to the origin hides the button.
		WeaponOnTheFloor gun = Live<WeaponOnTheFloor>();
		Do("walk " + gun.transform.position.x + " " + gun.transform.position.z);
		Assert.True(Shown(Hud.getWeaponButton));
		Do("click NGUI_Control.GetWeapon");
		Assert.Equal(gun.gunID, Rc.ourPlayer.playerWeapons.currentSelectedWeapon.weaponIndex);
		Do("walk 0 0");
		Assert.False(Shown(Hud.getWeaponButton));
	}

	[Fact]
	public void TheTutorialRunsItsStepsThenPaysLeavesAndIsNotStartedAgain()
	{
		PlayerPrefs.SetString("PlayerName", "Tester");
		PlayerPrefs.SetInt("TotalCoin", 100);
		PlayerPrefs.SetInt("Checkpoint", 2);
		// A first-run start loads the Tutor scene in place of the menu. The saved checkpoint 2 is
		// ignored until the tutorial is done.
		StartMenu(returningPlayer: false);
		UntilMapLoaded();
		Assert.Equal("Tutor", SceneManager.GetActiveScene().name);
		UntilSpawned();
		// Until the tutorial is done, play starts at the first checkpoint.
		Assert.Equal(Checkpoint(0), Rc.ourPlayer.transform.position);
		Do("wait 1.5");
		// The fire hint shows by 1.5 seconds and is gone 6.5 seconds later. The aim hint follows
		// and closes on the aim button, then the change and health steps follow in turn.
		Assert.True(Shown(Hud.fireTutorInfo));
		Do("wait 6.5");
		Assert.False(Shown(Hud.fireTutorInfo));
		Do("wait 3");
		Assert.True(Shown(Hud.aimTutorInfo));
		Do("click NGUI_Control.Aim", "wait 3.2");
		Assert.False(Shown(Hud.aimTutorInfo));
		Assert.True(Shown(Hud.changeTutorInfo));
		Do("click NGUI_Control.ChangeWeapon", "wait 3.2");
		Assert.True(Shown(Hud.healthTutorInfo));
		// Pressed late, the step's own timer ends it too; the tutorial still ends and pays once.
		Do("wait 2", "click NGUI_Control.CanVer", "wait 4.2");
		Assert.False(Shown(Hud.healthTutorInfo));
		Assert.True(Shown(Hud.tutorEndedGO));
		Do("wait 6");
		// Completion sets Tutor to 1, adds 1000 coins (100 to 1100) and returns to the menu. A
		// later start then stays in the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("Tutor"));
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		StartMenu(seconds: 5);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ATutorialWhoseStepsAreAllSavedDoneEndsAndPays()
	{
		PlayerPrefs.SetString("PlayerName", "Tester");
		PlayerPrefs.SetInt("TotalCoin", 100);
		// With all five step flags saved, the tutorial jumps to its end screen within four seconds
		// and still pays 1000.
		foreach (string step in new[] { "Move", "Reload", "Aim", "Change", "Health" }) PlayerPrefs.SetInt("Tutor" + step, 1);
		StartMenu(returningPlayer: false);
		UntilMapLoaded();
		UntilSpawned();
		Do("wait 4");
		Assert.False(Shown(Hud.healthTutorInfo));
		Assert.True(Shown(Hud.tutorEndedGO));
		Do("wait 4");
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheVsMatchPutsAGhostOpponentOnTheOtherTeamWhoseKillsAreTheScore()
	{
		StartMenu();
		// The VS button shows the VS panel and then loads Ice Town.
		Do("click ConnectMenu.GameSelectEkraniAc", "wait 0.3", "click ConnectMenu.VS_Mode", "wait 0.5");
		Assert.True(Shown(Live<ConnectMenu>().vsPaneli));
		UntilMapLoaded();
		Assert.Equal("Ice Town", SceneManager.GetActiveScene().name);
		UntilSpawned();
		Do("wait 2");
		Mob ghost = Assert.Single(Object.FindObjectsOfType<Mob>());
		Assert.NotEqual(GameSettings.ourTeam, ghost.GetComponent<PlayerNetworkInfo>().teamID);
		// The spawner stores the ghost's team as its teamID minus 1.
		Assert.Equal(ghost.GetComponent<PlayerNetworkInfo>().teamID - 1, Spawner.Static.ghostTeamID);
		// Killing the ghost with 5000 damage sets ghostKill to 1. The score label of the ghost's
		// side shows it, and the ghost's name appears on the scoreboard.
		Rc.ourPlayer.DamageAI(new float[] { 5000 }, ghost.GetComponent<PlayerNetworkInfo>().playerID, ghost.transform.position);
		Do("wait 0.5");
		Assert.Equal(1, Spawner.Static.ghostKill);
		Assert.Equal("1", (GameSettings.ourTeam == 1 ? Hud.scoreLabel_B : Hud.scoreLabel_A).text);
		Do("click NGUI_Control.ScoreboardShow", "wait 2");
		string[] names = Object.FindObjectsOfType<PlayerInfo>().Select(row => row.name.text).ToArray();
		Assert.Contains(ghost.GetComponent<PlayerNetworkInfo>().playerName, names);
		// Moving the round start 400 seconds into the past ends the round, and it is recorded as a
		// loss.
		SetRoom("RoundStart", PhotonNetwork.time - 400.0);
		Do("wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("Lose_Stat"));
	}
}
