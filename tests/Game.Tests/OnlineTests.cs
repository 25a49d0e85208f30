/*
 * Runs the menu against a WebDbServer started for each test on a free loopback port, and checks
 * what passes between the server's player rows and the device's PlayerPrefs. The areas covered are
 * the leaderboard, uploads, loading after a Facebook sign-in, a developer gift, a cheat flag and
 * the server's own ranking. The constructor points WEBDB_URL at the server, and Dispose stops it,
 * deletes its data file and clears FACEBOOK_USER_ID. Store adds a row by answering an AddMoney
 * form, and server.Player returns a row that a test then reads or edits.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OnlineTests : MenuTest
{
	readonly WebDbServer server;
	readonly string data = Path.GetTempFileName();

	public OnlineTests()
	{
		// Binding to port 0 lets the system pick a free port, and the listener is stopped again so
		// the server can bind that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		File.Delete(data);
		server = new WebDbServer(port, data);
		Environment.SetEnvironmentVariable("WEBDB_URL", server.Url);
	}

	public override void Dispose()
	{
		server.Dispose();
		File.Delete(data);
		// SignIn sets this variable for the whole process, so it is cleared before the next test
		// runs.
		Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
		base.Dispose();
	}

	void Store(string username, string name, int score, int country = 0, int level = 1, string extra = "")
	{
		// The inventory holds one character per gun for ownership and gunLevel holds two digits
		// per gun for level. "03" at the start is gun 0 at level 3, and "05" at positions 10–11 is
		// gun 5 at level 5, as the sign-in test reads back.
		NameValueCollection form = new NameValueCollection {
			{ "action", "AddMoney" }, { "username", username }, { "playerName", name }, { "score", "" + score }, { "country", "" + country },
			{ "playerLevel", "" + level }, { "gold", "40" }, { "inventory", "100001000000100000000" },
			{ "gunLevel", "030000000005000000000000000000000000000000" }, { "killCount", "77" }, { "win", "9" },
			{ "usernameUnity", WebDbServer.DefaultUser }, { "passwordUnity", WebDbServer.DefaultPassword } };
		server.Answer(form);
	}

	// A player signed in on this device before, who has had the sign-in reward: the run's setting
	// names them at the game's start.
	void SignIn(string id)
	{
		Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", id);
		FrameLoop.Reset();
		PlayerPrefs.SetInt("FacebookReward", 1);
	}

	[Fact]
	public void TheLeaderboardListsTheServersBestPlayers()
	{
		Store("a", "Deniz", 5400, 12);
		Store("b", "Mert", 9100, 3);
		StartMenu();
		Do("click ObnozoDataBase.GetLeaderboard", "wait 0.5");
		PlayerInfo[] rows = ObnozoLeaderboard.Static.playerInfos;
		// Rows come highest score first, with the country number as the flag's sprite name, and
		// the third row stays blank because only two players exist.
		Assert.Equal(new[] { "1", "Mert", "9100", "3" }, new[] { rows[0].rank.text, rows[0].name.text, rows[0].kill.text, rows[0].flag.spriteName });
		Assert.Equal(new[] { "2", "Deniz", "5400", "12" }, new[] { rows[1].rank.text, rows[1].name.text, rows[1].kill.text, rows[1].flag.spriteName });
		Assert.Equal("", rows[2].name.text);
	}

	[Fact]
	public void AnEmptyLeaderboardOrWrongCredentialsLeaveTheRowsEmpty()
	{
		StartMenu();
		Do("click ObnozoDataBase.GetLeaderboard", "wait 0.5");
		Store("a", "Deniz", 5400);
		// With a wrong password no scores come back, so the stored player never reaches the rows.
		ObnozoDataBase.Static._passwordUnity = "wrong";
		Do("click ObnozoDataBase.GetLeaderboard", "wait 0.5");
		Assert.Equal("", ObnozoLeaderboard.Static.playerInfos[0].name.text);
		Assert.Empty(ObnozoDataBase.Static.Scores);
	}

	[Fact]
	public void ProgressIsUploadedOnlyWhileSignedIn()
	{
		PlayerPrefs.SetInt("TotalCoin", 600);
		StartMenu();
		Do("click ObnozoDataBase.UpdateDatabase", "wait 1.5");
		Assert.Null(server.Player(""));

		FB.LogInForTest("fb-7");
		PlayerPrefs.SetInt("Win_Stat", 4);
		Do("click ConnectMenu.SilahSecimEkraninaGit", "click SilahSecim.Mac10", "click SilahSecim.UpgradeEkraniAc", "click SilahSecim.VideoIzle_Chance", "click SilahSecim.Upgrade", "wait 3");
		PlayerRow row = server.Player("fb-7");
		Assert.Equal(100, row.score);
		Assert.Equal("100001000000000000000", row.inventory);
		// Only the pair at positions 10–11, the sixth gun's level, has become 01, and win carries
		// Win_Stat's 4.
		Assert.Equal("000000000001" + new string('0', 30), row.gunLevel);
		Assert.Equal(4, row.win);
	}

	[Fact]
	public void AfterSignInAHigherLevelOnTheServerIsLoaded()
	{
		Store("fb-8", "Mert", 9100, 3, level: 12);
		FB.LogInForTest("fb-8");
		// The server's level 12 is above the device's, so the row replaces the device's coins,
		// gold, guns and kill count.
		StartMenu();
		Do("click ObnozoDataBase.FbSonrasiVeriCek", "wait 2.5");
		Assert.Equal(12, PlayerPrefs.GetInt("PlayerLVL"));
		Assert.Equal(9100, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(40, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("SilahAlindi12"));
		Assert.Equal(3, PlayerPrefs.GetInt("SilahSeviye0"));
		Assert.Equal(5, PlayerPrefs.GetInt("SilahSeviye5"));
		Assert.Equal(77, StatisticManager.Static.GetKillCount());

		// A save made when there were fewer guns: its guns load, the later ones keep theirs, and
		// the figures after the guns load too.
		Store("fb-13", "Ece", 700, level: 14);
		PlayerRow old = server.Player("fb-13");
		// The row has ten ownership characters and two level pairs: gun 0 becomes unowned at level
		// 0 and gun 1 owned at level 4. Gun 12's ownership and gun 5's level 5 keep the values
		// from the first load.
		old.inventory = "0100000000";
		old.gunLevel = "0004";
		old.gold = 9;
		old.killCount = 5;
		FB.LogInForTest("fb-13");
		Do("click ObnozoDataBase.FbSonrasiVeriCek", "wait 2.5");
		Assert.Equal(new[] { 700, 0, 1, 1, 0, 4, 5, 9, 5 }, new[] { PlayerPrefs.GetInt("TotalCoin"), PlayerPrefs.GetInt("SilahAlindi0"),
			PlayerPrefs.GetInt("SilahAlindi1"), PlayerPrefs.GetInt("SilahAlindi12"), PlayerPrefs.GetInt("SilahSeviye0"), PlayerPrefs.GetInt("SilahSeviye1"),
			PlayerPrefs.GetInt("SilahSeviye5"), PlayerPrefs.GetInt("TotalGold"), StatisticManager.Static.GetKillCount() });
	}

	[Fact]
	public void AfterSignInALowerLevelOnTheServerIsOverwrittenByThisDevice()
	{
		Store("fb-9", "Old", 50, level: 2);
		FB.LogInForTest("fb-9");
		// Device level 5 beats the server's 2, so the device keeps its 3000 coins and writes its
		// level and coins to the row.
		PlayerPrefs.SetInt("PlayerLVL", 5);
		PlayerPrefs.SetInt("TotalCoin", 3000);
		StartMenu();
		Do("click ObnozoDataBase.FbSonrasiVeriCek", "wait 4");
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(5, server.Player("fb-9").playerLevel);
		Assert.Equal(3000, server.Player("fb-9").score);
	}

	[Fact]
	public void AnUnknownPlayerHasNothingToDownload()
	{
		FB.LogInForTest("fb-new");
		PlayerPrefs.SetInt("TotalCoin", 3000);
		StartMenu();
		Do("click ObnozoDataBase.FbSonrasiVeriCek", "wait 2.5");
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalCoin"));
		// With no row for this id the prefs stay as they were; PlayerLVL was never set, so the
		// default 1 is read.
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerLVL", 1));
	}

	[Fact]
	public void GetPlayerDataFromWebLoadsWithoutTheLevelCheck()
	{
		Store("fb-10", "Mert", 250, level: 1);
		FB.LogInForTest("fb-10");
		PlayerPrefs.SetInt("PlayerLVL", 9);
		StartMenu();
		Do("click ObnozoDataBase.GetPlayerDataFromWeb", "wait 1");
		// Unlike FbSonrasiVeriCek, this call takes the server's level 1 over the device's 9.
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerLVL"));
		Assert.Equal(250, PlayerPrefs.GetInt("TotalCoin"));
	}

	[Fact]
	public void ADeveloperGiftShowsItsButtonAndPaysOnce()
	{
		Store("fb-11", "Mert", 100);
		File.WriteAllText(data, File.ReadAllText(data).Replace("\"gift\": 0", "\"gift\": 500"));     // the owner, while WebDb runs
		SignIn("fb-11");
		StartMenu();
		FrameLoop.Run(2f);
		GiftFromDeveloper gift = GiftFromDeveloper.Static;
		Assert.True(Shown(gift.devGiftButton));
		Do("click GiftFromDeveloper.OpenDevGift");
		Assert.Equal("500", gift.giftAmountLabel.text);
		int coins = PlayerPrefs.GetInt("TotalCoin");
		Do("click GiftFromDeveloper.GetDevGift", "wait 0.5");
		Assert.Equal(coins + 500, PlayerPrefs.GetInt("TotalCoin"));
		// Collecting the gift adds 500 coins, sets the row's gift to 0 and hides the button, so it
		// pays only once.
		Assert.Equal(0, server.Player("fb-11").gift);
		Assert.False(Shown(gift.devGiftButton));
	}

	[Fact]
	public void AFlaggedCheaterIsBannedAndAcceptingWipesTheSaveEverywhere()
	{
		Store("fb-12", "Ece", 90000, level: 30);
		server.Player("fb-12").cheat = 1;
		SignIn("fb-12");
		PlayerPrefs.SetInt("TotalCoin", 90000);
		StartMenu();
		FrameLoop.Run(2f);
		// A row with cheat set to 1 shows the cheater screen after startup. CheatKabul then
		// deletes TotalCoin locally, zeroes the row's cheat, score and level, and asks the
		// application to quit.
		Assert.True(Shown(CheatControl.Static.cheaterEkrani));
		Do("click ObnozoDataBase.CheatKabul", "wait 2");
		Assert.False(PlayerPrefs.HasKey("TotalCoin"));
		PlayerRow row = server.Player("fb-12");
		Assert.Equal(0, row.cheat);
		Assert.Equal(0, row.score);
		Assert.Equal(0, row.playerLevel);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TheServerRanksTheTopTenByScore()
	{
		for (int i = 0; i < 12; i++) Store("p" + i, "P" + i, i * 10);
		string answer = server.Answer(new NameValueCollection { { "action", "GetScores" },
			{ "usernameUnity", WebDbServer.DefaultUser }, { "passwordUnity", WebDbServer.DefaultPassword } });
		// Twelve players score 0 to 110, and the answer lists the ten best as name, score and
		// country triples. Each value is followed by a comma, which makes 30 commas.
		Assert.StartsWith("P11,110,0,P10,100,0,", answer);
		Assert.Equal(30, answer.Split(',').Length - 1);
		Assert.Equal("0", server.Answer(new NameValueCollection { { "action", "GiftReset" }, { "username", "nobody" },
			{ "usernameUnity", WebDbServer.DefaultUser }, { "passwordUnity", WebDbServer.DefaultPassword } }));
	}
}
