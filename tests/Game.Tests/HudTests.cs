/*
 * Tests the in-match HUD that NGUI_Control.Static holds. Each test joins a quick-play TDM match
 * through MatchTest.JoinMatch. It then changes room properties, PlayerPrefs or the player's
 * fields, lets time pass with Do("wait ...") and asserts on labels, sliders and shown objects.
 * PlayerPrefs set before JoinMatch act as saved state the match reads at start, and prefs read
 * afterwards show what the match wrote back. EndRound ends a round by backdating the room's
 * RoundStart. Bots placed with MatchTest.Bot have their AI stopped, so they stay where the test
 * put them.
 */
using System.Linq;
using DranoVel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HudTests : MatchTest
{
	/// <summary>
	/// Reads NGUI_Control.Static on every access, so each test gets the HUD of the match it has
	/// just joined.
	/// </summary>
	static NGUI_Control Hud { get { return NGUI_Control.Static; } }

	// Runs the round's clock to its end with the given score.
	void EndRound(int scoreA, int scoreB)
	{
		// Both scores are set before the clock is moved, so they are already in the room when the
		// round's end is detected and its result is judged from them.
		SetRoom("TeamAScore", scoreA);
		SetRoom("TeamBScore", scoreB);
		// Moving RoundStart 400 seconds back puts the clock well past the round lengths these
		// tests expect, which are at most 270 seconds. The 1.5-second wait then lets the game see
		// that the round has expired.
		SetRoom("RoundStart", PhotonNetwork.time - 400.0);
		Do("wait 1.5");
	}

	[Fact]
	public void TheHudShowsScoresTimeHealthArmourAndAmmo()
	{
		JoinMatch();
		SetRoom("TeamAScore", 3);
		Do("wait 0.5");
		// The time label is compared with Rc.roundTimeString rather than a fixed text, because the
		// clock keeps running.
		Assert.Equal(Rc.roundTimeString, Hud.timeLabel.text);
		// A fresh spawn has 1000 health on a full slider, 150 armour, and 30 rounds in the clip
		// over 90 in reserve.
		Assert.Equal("1000", Hud.hpText.text);
		Assert.Equal(1f, Hud.hpSlider.value);
		Assert.Equal("150", Hud.armorText.text);
		Assert.Equal("30 / 90", Hud.WeaponAndAmmoText.text);
		// The TeamAScore of 3 set above reaches the label within the half-second wait.
		Assert.Equal("3", Hud.scoreLabel_A.text);
	}

	[Theory]
	[InlineData(5, 1, "Win_Stat")]
	[InlineData(1, 5, "Lose_Stat")]
	[InlineData(2, 2, "Draw_Stat")]
	public void TheRoundsEndShowsTheResultAndCountsIt(int a, int b, string stat)
	{
		JoinMatch();
		// The player is put on team 1, so TeamAScore is its own side's score. The same respawn
		// also has to mark the match as Ranked in PlayerPrefs.
		Do("click RoomController.PrepareRespawn 1 True", "wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Ranked"));
		EndRound(a, b);
		Assert.Equal(1, PlayerPrefs.GetInt(stat));
		// The expected panel is chosen from the scores: a > b shows victory, a < b defeat, and a
		// tie (2 to 2) the draw panel.
		Assert.True(Shown(a > b ? Hud.victoryGO : a < b ? Hud.defeatGO : Hud.drawGO));
		Assert.False(Shown(Hud.inGamePanel));
	}

	[Fact]
	public void TheTouchButtonsDriveThePlayersGunAndMoves()
	{
		JoinMatch();
		// Keeps the gun that was selected at spawn, so the clip and switch checks below look at
		// that same object.
		WeaponScript gun = Rc.ourPlayer.playerWeapons.currentSelectedWeapon;
		Do("click NGUI_Control.AteseBasla", "wait 0.5");
		// The fire buttons only set and clear GameSettings.mobileFiring; the half-second wait
		// between them is the time spent firing.
		Assert.True(GameSettings.mobileFiring);
		Do("click NGUI_Control.AtesiDurdur");
		Assert.False(GameSettings.mobileFiring);
		int left = gun.wSettings.bulletsPerClip;
		// Half a second of fire uses 3 to 10 of the 30 rounds, which leaves 20 to 27.
		Assert.InRange(left, 20, 27);
		// 2.2 seconds is long enough for the reload to bring the clip back to a full 30.
		Do("click NGUI_Control.Reload", "wait 2.2");
		Assert.Equal(30, gun.wSettings.bulletsPerClip);
		Do("click NGUI_Control.ChangeWeapon");
		// ChangeWeapon has to leave a different weapon object selected.
		Assert.NotSame(gun, Rc.ourPlayer.playerWeapons.currentSelectedWeapon);
		float ground = Rc.ourPlayer.transform.position.y;
		Do("click NGUI_Control.Jump", "wait 0.3");
		// Within 0.3 seconds the jump must lift the player more than one unit above the height
		// read just before it.
		Assert.True(Rc.ourPlayer.transform.position.y > ground + 1f);
		Do("wait 1.5", "click NGUI_Control.Aim");
		// After 1.5 more seconds the player must be back at exactly the starting height.
		Assert.Equal(ground, Rc.ourPlayer.transform.position.y);
		Assert.True(Shown(Hud.sniperScope));
		Do("click NGUI_Control.AimKapat");
		Assert.False(Shown(Hud.sniperScope));
	}

	[Fact]
	public void TheSavedButtonLayoutIsLoaded()
	{
		// The saved fire-button position and option have to be in PlayerPrefs before the match
		// starts; KontrolLoad then reads them.
		PlayerPrefs.SetFloat("FireX", 11f);
		PlayerPrefs.SetFloat("FireY", 22f);
		PlayerPrefs.SetInt("FireOption", 1);
		JoinMatch();
		Do("click NGUI_Control.KontrolLoad");
		Assert.True(Hud.fireButtonGO.activeSelf);
		// FireOption 1 shows the fire button, and it is placed at the saved x 11 and y 22 with z
		// 0.
		Assert.Equal(new Vector3(11, 22, 0), Hud.fireButton.transform.position);
	}

	[Fact]
	public void AHealthKitHealsAndLowHealthShowsTheBloodOverlay()
	{
		JoinMatch();
		// Dropping health from 1000 to 300 is low enough for the blood overlay to show within 1.2
		// seconds.
		Rc.ourPlayer.lb_health = 300;
		Do("wait 1.2");
		Assert.True(Shown(Hud.kanEffectEkranGo));
		// The kit count is read before CanVer, because using a kit must lower it by exactly one
		// while raising health above 300.
		int kits = Hud.toplamCanKutusu;
		Do("click NGUI_Control.CanVer", "wait 2");
		Assert.True(Rc.currentHP > 300);
		Assert.Equal(kits - 1, Hud.toplamCanKutusu);
	}

	/// <summary>
	/// Builds a pickup at run time as a trigger sphere named kind + "Box", so money gives
	/// "moneyBox". kind must be the exact name of a boolean field on CollectAmmo; any other name
	/// makes GetField return null and the SetValue call throw. parent points the pickup at its own
	/// object.
	/// </summary>
	static void Drop(string kind, int count, Vector3 at)
	{
		SphereCollider box = new GameObject(kind + "Box").AddComponent<SphereCollider>();
		box.isTrigger = true;
		CollectAmmo pickup = box.gameObject.AddComponent<CollectAmmo>();
		typeof(CollectAmmo).GetField(kind).SetValue(pickup, true);
		pickup.count = count;
		pickup.parent = box.gameObject;
		box.transform.position = at;
	}

	[Fact]
	public void PickupsHealArmourRefillAmmoAndPay()
	{
		JoinMatch();
		PlayerNetwork player = Rc.ourPlayer;
		// Health 500 and a reserve of 5 leave room for each pickup to show its effect. All four
		// boxes are dropped on the player's own position, so they are entered at once.
		player.lb_health = 500;
		WeaponScript gun = player.playerWeapons.currentSelectedWeapon;
		gun.wSettings.reserveBullets = 5;
		int coins = PlayerPrefs.GetInt("TotalCoin");
		foreach (string kind in new[] { "health", "armor", "ammo", "money" }) Drop(kind, 100, player.transform.position);
		Do("wait 2");
		Assert.True(Rc.currentHP > 500);
		Assert.True(Rc.currentArmor > 150);
		// A reserve of 5 plus the box's 100 would be 105, but the result is exactly 90. The
		// reserve is capped at the 90 a fresh spawn carries.
		Assert.Equal(90, gun.wSettings.reserveBullets);
		Assert.True(PlayerPrefs.GetInt("TotalCoin") > coins);
		// The money box must be gone once it has been collected; only that box is looked up.
		Assert.Null(GameObject.Find("moneyBox"));
	}

	[Fact]
	public void TheRegenerationSkillHealsOverTime()
	{
		// Saving primary weapon 4 before joining must grant the healthRegenerationSkill that the
		// next assert reads.
		PlayerPrefs.SetInt("AnaSilah", 4);
		JoinMatch();
		Assert.Equal(1, PlayerPrefs.GetInt("healthRegenerationSkill"));
		Rc.ourPlayer.lb_health = 400;
		Do("wait 5");
		Assert.True(Rc.currentHP > 400);
	}

	[Fact]
	public void HitsAndKillsShowTheMarkerDamageTextBannerAndKillCam()
	{
		// The Mac10 at level 2: 35 and the two levels' 2 and 2.5.
		PlayerPrefs.SetInt("SilahSeviye5", 2);
		JoinMatch();
		PlayerNetwork player = Rc.ourPlayer;
		// A bot with id 3 on the other team, placed 12 units ahead along the player's facing.
		// stopAI keeps it standing there as a target.
		Mob bot = Bot(GameSettings.ourTeam == 1 ? 2 : 1, 3, player.transform.position + player.transform.forward * 12f);
		bot.GetComponent<Enemy_Master>().stopAI = true;
		Do("wait 3", "type GameSettings.mobileFiring True");
		bool marker = false;
		// Steps up to 10 frames until the hit marker appears, because it may show only briefly
		// after a hit.
		for (int i = 0; i < 10 && !marker; i++) { marker = Shown(Hud.hittingObject); FrameLoop.Step(); }
		Assert.True(marker);
		// The hit's 39.5 (35 + 2 + 2.5) is shown without its fraction.
		Assert.Equal("39", Hud.hudTexts[0].text);
		Do("wait 1", "type GameSettings.mobileFiring False");
		Assert.True(Shown(Hud.comboKillGO));
		// The kill banner names the bot as Bot made it: "Bot" plus its id 3.
		Assert.Equal("Bot3", Hud.combotext.text);

		// 2000 damage credited to id 500003, which is 500000 + 3, the id Bot gave the bot. It
		// comes from 5 units to the player's right, and it kills the player and opens the kill
		// cam.
		player.DamageAI(new float[] { 2000, 0 }, 500003, player.transform.position + player.transform.right * 5);
		Assert.True(Shown(Hud.killCamGO));
		// Kill-cam gun slot 9, written 5 + 4, has to be the gun whose name is
		// MenuScene.GunNames[9].
		Assert.True(Hud.killCamGuns[5 + 4].activeSelf);
		Assert.Equal(MenuScene.GunNames[9], Hud.gunName.text);
	}

	[Fact]
	public void ChatLinesShowWithTheSendersColour()
	{
		JoinMatch();
		// Opens team chat, types the text into inputTextChat, sends it, and waits 0.3 seconds for
		// the line to appear.
		Do("click NGUI_Control.TeamChat", "type NGUI_Control.inputTextChat hold here", "click NGUI_Control.SendChat", "wait 0.3");
		// The line is the sender's name, a colon, then the text; the player's own line is green.
		Assert.Equal("Tester: hold here", Hud.chatMessages[0].text);
		Assert.Equal(Color.green, Hud.chatMessages[0].color);
	}

	[Fact]
	public void TheScoreboardListsTheTeamsAndTheTeamButtonsMoveThePlayer()
	{
		// With bots: true the room spawns its own bots; the 12-second wait gives them time to
		// arrive before the scoreboard opens.
		JoinMatch(bots: true);
		Do("wait 12", "click NGUI_Control.ScoreboardShow", "wait 1.2");
		// Team 1's players are listed in the Police panel's table and any other team's in the
		// Rebel panel's.
		Transform table = GameObject.Find(GameSettings.ourTeam == 1 ? "GameManager/UI Root/TDM/Scoreboard/PolicePanel/Tablo" : "GameManager/UI Root/TDM/Scoreboard/RebelPanel/Tablo").transform;
		Assert.Contains(table.GetComponentsInChildren<PlayerInfo>(true), row => row.name.text == "Tester");
		// The expected bot on our side carries the opponent name saved at game select: rakipName0
		// for team 1, rakipName3 otherwise.
		Assert.Contains(table.GetComponentsInChildren<PlayerInfo>(true), row => row.name.text == PlayerPrefs.GetString(GameSettings.ourTeam == 1 ? "rakipName0" : "rakipName3"));
		Do("click NGUI_Control.ScoreboardClose");
		Assert.False(Rc.showScoreBoard);
		// Clicking the other side's team button (TeamA for team 1, TeamB for team 2) must move the
		// player there within 2.2 seconds.
		int other = GameSettings.ourTeam == 1 ? 2 : 1;
		Do("click NGUI_Control." + (other == 1 ? "TeamA" : "TeamB"), "wait 2.2");
		Assert.Equal(other, Rc.ourPlayer.GetComponent<PlayerNetworkInfo>().teamID);
		// The switch must still leave exactly the six bots the spawner makes.
		Assert.Equal(6, Object.FindObjectsOfType<Mob>().Length);
	}

	[Fact]
	public void AfterDeathTheForcedRespawnBringsThePlayerBack()
	{
		JoinMatch();
		PlayerNetwork first = Rc.ourPlayer;
		// 5000 damage kills the player. The 15-second wait covers the forced respawn, which must
		// bring in a new, living player object.
		first.DamageGhost(new float[] { 5000, 0 }, first.transform.position);
		Do("wait 15");
		Assert.NotSame(first, Rc.ourPlayer);
		Assert.False(Rc.ourPlayer.playerKilled);
	}

	[Fact]
	public void AFinishedRoundPaysTheRewardTableAndItsXpAndTheReplayStartsTheNextRound()
	{
		// Starting XP of 50, so the 20 earned below crosses a level.
		PlayerPrefs.SetFloat("PlayerXP", 50);
		JoinMatch();
		PlayerNetwork player = Rc.ourPlayer;
		Mob bot = Bot(GameSettings.ourTeam == 1 ? 2 : 1, 3, player.transform.position + player.transform.forward * 12f);
		bot.GetComponent<Enemy_Master>().stopAI = true;
		// Three seconds to aim, then one second of fire, must kill the bot exactly once.
		Do("wait 3", "type GameSettings.mobileFiring True", "wait 1", "type GameSettings.mobileFiring False");
		Assert.Equal(1, RewardSystem.Static.killSayisi);
		int coins = PlayerPrefs.GetInt("TotalCoin");
		// Scores are given so that the player's own team wins 5 to 0.
		EndRound(GameSettings.ourTeam == 1 ? 5 : 0, GameSettings.ourTeam == 1 ? 0 : 5);
		Assert.True(Shown(GameSettings.ourTeam == 1 ? Hud.mvp_A : Hud.mvp_B));
		Do("wait 20");
		int paid = PlayerPrefs.GetInt("TotalCoin");
		// The reward label must equal the coins actually added during the 20-second wait.
		Assert.Equal(paid - coins, int.Parse(Hud.toplamRewardText.text));
		// The XP label carries the 20 points used in the level-up below.
		Assert.Equal("+20 经验", Hud.toplamXPText.text);
		// 50 + 20 XP pass level 1's 60 (20 a level + 40): level 2 with 10 left over.
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerLVL"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("PlayerXP"));
		// Status 0 with 200 to 270 seconds left shows that the next round has started.
		Assert.Equal(0, Rc.currentGameStatus);
		Assert.InRange(Rc.currentRoundTime, 200f, 270f);
		// The double-reward video has to add coins on top of what was just paid.
		Do("click NGUI_Control.GetDoubleVideo", "wait 3");
		Assert.True(PlayerPrefs.GetInt("TotalCoin") > paid);
		// The replayed round pays its own reward: at least the win's 100.
		paid = PlayerPrefs.GetInt("TotalCoin");
		EndRound(GameSettings.ourTeam == 1 ? 5 : 0, GameSettings.ourTeam == 1 ? 0 : 5);
		Do("wait 4");
		Assert.True(PlayerPrefs.GetInt("TotalCoin") >= paid + 100);
	}

	/// <summary>
	/// Cases: type 0 with 1 star winning goes to 2 stars, and type 0 with 3 stars winning goes to
	/// type 1 with 1 star. Type 4 with 0 stars losing drops to type 3 with 4 stars, while type 1
	/// with 0 stars losing drops to type 0 with 0.
	/// </summary>
	[Theory]
	[InlineData(0, 1, true, 0, 2)]
	[InlineData(0, 3, true, 1, 1)]
	[InlineData(4, 0, false, 3, 4)]
	[InlineData(1, 0, false, 0, 0)]
	public void ARankedWinAddsAStarAndALossTakesOne(int type, int stars, bool win, int newType, int newStars)
	{
		PlayerPrefs.SetInt("RankType", type);
		PlayerPrefs.SetInt("RankStar", stars);
		JoinMatch();
		bool teamA = GameSettings.ourTeam == 1;
		// When teamA equals win, team A gets the 5; otherwise team B does. For example, team 2
		// with win true scores 0 to 5.
		EndRound(teamA == win ? 5 : 0, teamA == win ? 0 : 5);
		Do("wait 6");
		Assert.Equal(newType, PlayerPrefs.GetInt("RankType"));
		Assert.Equal(newStars, PlayerPrefs.GetInt("RankStar"));
	}

	[Fact]
	public void TheQuestBarsShowTheMatchsProgress()
	{
		// Quest slot 0 is active with type 0 and a goal of 10, and its Kill counter is already at
		// 4 before the match starts.
		PlayerPrefs.SetInt("Qactive0", 1);
		PlayerPrefs.SetInt("QuestType0", 0);
		PlayerPrefs.SetInt("QuestGoal0", 10);
		PlayerPrefs.SetInt("Kill", 4);
		JoinMatch();
		Do("wait 1.5");
		Assert.Equal("消灭 10 敌人 !", Hud.questLabelTitle_0.text);
		Assert.Equal("4/10", Hud.questLabelSlider_0.text);
		// Raising Kill to the goal during the match is picked up within 1.2 seconds. The
		// completion banner shows, then hides again within 3 seconds.
		PlayerPrefs.SetInt("Kill", 10);
		Do("wait 1.2");
		Assert.True(Shown(Hud.questCompletedGO));
		Do("wait 3");
		Assert.False(Shown(Hud.questCompletedGO));
	}

	[Fact]
	public void SettingsAreSavedAndLoadedAndTheCrosshairTakesItsColour()
	{
		JoinMatch();
		Hud.musicSlader.value = 0.4f;
		Hud.sensitivitySlader.value = 0.5f;
		Do("click NGUI_Control.SettingSave");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("music_value"));
		// Music is saved as the slider's 0.4, but the sensitivity slider's 0.5 is stored as 1.5.
		// SettingLoad applies that stored 1.5 to GameSettings.mouseSensitivity.
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("sensitivity_value"));
		Do("click NGUI_Control.SettingLoad");
		Assert.Equal(1.5f, GameSettings.mouseSensitivity);
		Do("click NGUI_Control.Red_Crosshair");
		Assert.Equal(Color.red, Hud.crosshairs[0].color);
	}

	[Fact]
	public void TheInventoryListsOwnedGunsAndSavesTheChoice()
	{
		// Marks gun 12 as owned before joining. Inventory entries sit 5 below the gun number, so
		// gun 12 is entry 7 and the unowned gun 13 is entry 8.
		PlayerPrefs.SetInt("SilahAlindi12", 1);
		JoinMatch();
		Do("click NGUI_Control.ListWeapons");
		Assert.True(Hud.gunsInventory[12 - 5].activeSelf);
		Assert.False(Hud.gunsInventory[13 - 5].activeSelf);
		Hud.gunsToggles[7].value = true;
		Do("click NGUI_Control.SelectWeaponOnInventory");
		// Selecting toggle 7 saves 7 as AnaSilah and also sets the room's selectedPrimary.
		Assert.Equal(7, PlayerPrefs.GetInt("AnaSilah"));
		Assert.Equal(7, Rc.bm.selectedPrimary);
		Do("toggle NGUI_Control.gunsToggles[0]", "click NGUI_Control.SelectWeaponOnInventory");
		Assert.Equal(0, PlayerPrefs.GetInt("AnaSilah"));
	}

	[Fact]
	public void AfterTheRoundAGunNotOwnedCanBeRentedByVideoAndIsTheOneNamed()
	{
		// All the offer's guns are bought but the last two (slots 14 and 15).
		foreach (int gun in Enumerable.Range(8, 9).Concat(new[] { 18 })) PlayerPrefs.SetInt("SilahAlindi" + gun, 1);
		// A fixed seed makes the rent offer's random choice the same on every run.
		Random.InitState(1);
		JoinMatch();
		EndRound(0, 0);
		// A 0 to 0 draw ends the round, and after 13 seconds the rent offer must be up.
		Do("wait 13");
		Assert.True(Shown(Hud.rentOfferGo));
		string offered = Hud.weaponNameToRent.text;
		Do("click NGUI_Control.RentWeapon", "wait 0.5");
		// The offered name must not change when renting, and one of the two unowned guns, 14 or
		// 15, must be marked as rented.
		Assert.Equal(offered, Hud.weaponNameToRent.text);
		Assert.Contains(new[] { 14, 15 }, i => PlayerPrefs.GetInt("SilahKiralandi" + i) > 0);
		Assert.False(Shown(Hud.rentOfferGo));
	}

	[Fact]
	public void LeavingTheRoomFromTheHudGoesBackToTheMenu()
	{
		JoinMatch();
		Do("click NGUI_Control.LeaveRoom", "wait 1");
		// Build index 0 is the scene the menu runs in.
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}
}
