/*
 * Plays a joined match through text commands and checks the resulting state: spawning, the round
 * clock, kills by and of bots, armour, ammunition, chat, the round's end and leaving. Do fails a
 * test if a command returns false or if the shared output contains "error:". Time passes only
 * through "wait" commands, so assertions on both sides of a wait bracket when something happens. A
 * bot's number reappears in kill reports as a name such as "Bot3".
 */
using DranoVel;
using UnityEngine;
using Xunit;

public class MatchTests : MatchTest
{
	[Fact]
	public void TheMatchStartsTheRoundClockAndThePlayerSpawnsOnItsTeamAfterTheWait()
	{
		PlayerPrefs.SetInt("AnaSilah", 7);
		PlayerPrefs.SetInt("ArmorValue", 180);
		JoinMatch();
		Assert.True(PhotonNetwork.isMessageQueueRunning);
		PlayerNetwork first = Rc.ourPlayer;
		Assert.Equal(GameSettings.ourTeam, PhotonNetwork.player.CustomProperties["Team"]);
		// The same player object is still current 1.5 s after PrepareRespawn, and a new one exists
		// by 2.1 s, which pins the respawn delay between those two times.
		Do("click RoomController.PrepareRespawn 2 True", "wait 1.5");
		Assert.Same(first, Rc.ourPlayer);
		Do("wait 0.6");
		PlayerNetwork player = Rc.ourPlayer;
		Assert.Contains(Rc.teamBSpawnPoints, p => p.position == player.transform.position);
		Assert.Equal(2, PhotonNetwork.player.CustomProperties["Team"]);
		Assert.Equal(new[] { 1000, 180 }, new[] { Rc.currentHP, Rc.currentArmor });
		Assert.Equal(12, player.playerWeapons.currentSelectedWeapon.weaponIndex);
		Assert.Equal("40 / 120", NGUI_Control.Static.WeaponAndAmmoText.text);
		Assert.Contains(player.gameObject, Rc.teamBPlayersAll);
		Assert.InRange(Rc.currentRoundTime, 262f, 268f);
		Do("wait 10");
		// With about 252 to 258 seconds left the minutes read 04, and the seconds are the whole
		// remaining seconds modulo 60 in two digits: 255.3 gives 255 % 60 = 15, so "04:15".
		Assert.Equal("04:" + ((int)Rc.currentRoundTime % 60).ToString("00"), Rc.roundTimeString);
		Assert.Equal(0, Rc.currentGameStatus);
	}

	[Fact]
	public void FiringAtABotSpendsTheClipAndAKillScoresFeedsAndCounts()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		Mob bot = Bot(2, 3, player.transform.position + player.transform.forward * 12f);
		bot.GetComponent<Enemy_Master>().stopAI = true;
		Do("wait 3", "type GameSettings.mobileFiring True", "wait 1", "type GameSettings.mobileFiring False");
		WeaponScript gun = player.playerWeapons.currentSelectedWeapon;
		Assert.InRange(gun.wSettings.bulletsPerClip, 18, 22);
		Assert.Equal(1, Rc.teamAScore);
		Assert.Equal(1, (int)PhotonNetwork.player.CustomProperties["Kills"]);
		Assert.Equal(1, StatisticManager.Static.GetKillCount());
		Assert.Equal(1, Rc.GetAIDeathCount(500003));
		ActionReport report = Rc.actionReports[0];
		// The report puts the killer on the left with the [00FF00] colour tag and the victim on
		// the right with [FF0000].
		Assert.Equal(new[] { "Tester", "Bot3", "[00FF00]", "[FF0000]" }, new[] { report.leftText, report.rightText, report.leftTextColor, report.rightTextColor });
		// A player's kill carries the gun's weapon index as middle text, while a bot's kill
		// further down carries 5 plus the bot's weapon index instead.
		Assert.Equal(gun.weaponIndex, report.middleText);
		Do("wait 0.2");
		Assert.Equal("[00FF00]Tester[-]", NGUI_Control.Static.vuranNGUI[0].text);
	}

	[Fact]
	public void FriendlyBotsAreNotHurtByThePlayersFire()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		// The placement matches the kill test, but this bot is on team 1, the player's own team,
		// and it must keep its health of 100 after the same burst.
		Mob bot = Bot(1, 0, player.transform.position + player.transform.forward * 12f);
		bot.GetComponent<Enemy_Master>().stopAI = true;
		Do("wait 3", "type GameSettings.mobileFiring True", "wait 1", "type GameSettings.mobileFiring False");
		Assert.Equal(100, bot.GetComponent<Enemy_Health>().enemyHealth);
	}

	[Fact]
	public void ABotsShotsKillThePlayerWhoseDeathIsCountedAndWhoRespawnsAfterTheWait()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		// With no armour and 40 health, the bot's fire can kill the player within the 8 s wait.
		player.armor = 0;
		player.lb_health = 40;
		Mob bot = Bot(2, 3, player.transform.position + new Vector3(0, 0, 15));
		Random.InitState(2);
		Do("wait 8");
		Assert.True(player.playerKilled);
		Assert.Equal(0, Rc.currentHP);
		Assert.Equal(1, (int)PhotonNetwork.player.CustomProperties["Deaths"]);
		Assert.Equal(1, StatisticManager.Static.GetDeathCount());
		Assert.Equal(1, Rc.GetAIKillCount(500003));
		Assert.Equal(1, Rc.teamBScore);
		Assert.Equal("Bot3", Rc.actionReports[0].leftText);
		Assert.Equal(5 + bot.GetComponent<PlayerNetworkInfo>().weaponIndex, Rc.actionReports[0].middleText);

		// As with PrepareRespawn, the old player is still current at 1.9 s and has been replaced
		// by 2.1 s, with health back at 1000.
		Do("click RoomController.SpawnPlayer 1", "wait 1.9");
		Assert.Same(player, Rc.ourPlayer);
		Do("wait 0.2");
		Assert.NotSame(player, Rc.ourPlayer);
		Assert.False(Rc.ourPlayer.playerKilled);
		Assert.Equal(1000, Rc.currentHP);
	}

	[Fact]
	public void ArmourTakesTheDamageBeforeHealth()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		// Two hits of 100: the first leaves health at 1000 and armour at 50. The second takes the
		// last 50 armour and passes the other 50 to health, so 1000 - 50 = 950.
		player.DamageGhost(new float[] { 100, 0 }, Vector3.zero);
		Assert.Equal(new[] { 1000, 50 }, new[] { Rc.currentHP, Rc.currentArmor });
		player.DamageGhost(new float[] { 100, 0 }, Vector3.zero);
		Assert.Equal(new[] { 950, 0 }, new[] { Rc.currentHP, Rc.currentArmor });
	}

	[Fact]
	public void ReloadFillsTheClipFromTheReserveSwitchTakesTheSecondaryAndRefillTopsUp()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		WeaponScript gun = player.playerWeapons.currentSelectedWeapon;
		Do("type GameSettings.mobileFiring True", "wait 0.5", "type GameSettings.mobileFiring False");
		int left = gun.wSettings.bulletsPerClip;
		// The reload has not finished 1.9 s after it starts and has finished by 2.1 s. The clip is
		// refilled to 30 and only the missing rounds leave the reserve, so with 25 left the
		// reserve drops from 90 to 85.
		Do("type GameSettings.mobileReloading True", "wait 1.9");
		Assert.Equal(left, gun.wSettings.bulletsPerClip);
		Do("wait 0.2");
		Assert.Equal(30, gun.wSettings.bulletsPerClip);
		Assert.Equal(90 - (30 - left), gun.wSettings.reserveBullets);

		Do("type GameSettings.mobileFiring True", "wait 7", "type GameSettings.mobileFiring False");
		Assert.Equal(90 - (30 - left) - 30, gun.wSettings.reserveBullets);
		Assert.InRange(gun.wSettings.bulletsPerClip, 15, 25);
		gun.RefillAmmo();
		Assert.Equal(90, gun.wSettings.reserveBullets);

		Do("type GameSettings.switchWeaponIndex " + (GameSettings.switchWeaponIndex + 1));
		Assert.Equal(0, player.playerWeapons.currentSelectedWeapon.weaponIndex);
		Assert.False(gun.gameObject.activeSelf);
	}

	[Fact]
	public void AnEmptyClipReloadsItselfAndAnEmptyReserveStopsTheGun()
	{
		JoinMatch();
		PlayerNetwork player = Spawn(1);
		WeaponScript gun = player.playerWeapons.currentSelectedWeapon;
		// With only 10 in reserve, 6.5 s of fire that is never switched off uses the reserve up.
		// After 3 more seconds the clip is empty too, because nothing is left to reload from.
		gun.wSettings.reserveBullets = 10;
		Do("type GameSettings.mobileFiring True", "wait 6.5");
		Assert.Equal(0, gun.wSettings.reserveBullets);
		Do("wait 3");
		Assert.Equal(0, gun.wSettings.bulletsPerClip);
	}

	[Fact]
	public void AChatLineReachesTheRoomWithTheSendersNameAndTeamAndFades()
	{
		JoinMatch();
		Spawn(2);
		Rc.mc.TeamChat();
		Rc.mc.SendChat_NGUI("cover me");
		ChatMessage line = Rc.mc.messages[0];
		Assert.Equal(new object[] { "Tester", "cover me", 2 }, new object[] { line.senderName, line.text, line.senderTeamID });
		Assert.True(GameSettings.updateChatMessages);
		Rc.mc.Chat();
		Rc.mc.SendChat_NGUI("gg");
		Assert.Equal("gg", Rc.mc.messages[0].text);
		Do("wait 10.5");
		Assert.True(Rc.mc.messages[0].timer <= 0f);
	}

	/// <summary>
	/// Each row gives the two team scores and the status expected when time runs out: A ahead gives
	/// 1, B ahead gives 2, and equal scores give 3.
	/// </summary>
	[Theory]
	[InlineData(3, 1, 1)]
	[InlineData(1, 4, 2)]
	[InlineData(2, 2, 3)]
	public void WhenTheRoundRunsOutTheTeamWithMoreKillsWins(int scoreA, int scoreB, int status)
	{
		JoinMatch();
		Mob bot = Bot(2, 3, new Vector3(100, 0, 100));
		SetRoom("TeamAScore", scoreA);
		SetRoom("TeamBScore", scoreB);
		// Backdating RoundStart by 269 s puts the end of the round between the 0.5 s and 1.1 s
		// checks, and at that point the clock reads 00:00.
		SetRoom("RoundStart", PhotonNetwork.time - 269.0);
		Do("wait 0.5");
		Assert.Equal(0, Rc.currentGameStatus);
		Do("wait 0.6");
		Assert.Equal(status, Rc.currentGameStatus);
		Assert.Equal("00:00", Rc.roundTimeString);
		Assert.True(bot.GetComponent<Enemy_Master>().stopAI);
	}

	[Fact]
	public void ADeathmatchEndsWhenSomeoneReachesTheKillLimit()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickDeathMacth", "wait 0.3", "click ConnectMenu.QuickJoinDM");
		UntilMapLoaded();
		UntilSpawned();
		PlayerNetwork player = Rc.ourPlayer;
		// At 49 kills the match keeps running, and the 50th kill ends it with status 3 within 0.1
		// s.
		player.GetComponent<PlayerNetworkInfo>().killCount = 49;
		Do("wait 0.5");
		Assert.Equal(0, Rc.currentGameStatus);
		player.GetComponent<PlayerNetworkInfo>().killCount = 50;
		Do("wait 0.1");
		Assert.Equal(3, Rc.currentGameStatus);
	}

	[Fact]
	public void LeavingTheRoomGoesBackToTheMenu()
	{
		JoinMatch();
		PhotonNetwork.LeaveRoom();
		Do("wait 0.5");
		Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.Null(PhotonNetwork.room);
	}
}
