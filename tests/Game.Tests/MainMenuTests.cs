/*
 * Drives the main menu, ConnectMenu, through Do commands: naming, screen navigation, rating
 * prompts, server region, the gold shop, and each path into a room. The paths are quick play,
 * custom lobby, nation match and offline modes. Room lists a room with a name, map, mode and
 * player count, so that quick play and the custom lobby have rooms to find. After UntilMapLoaded,
 * tests check PhotonNetwork.room's custom properties and the active scene. FrameLoop.Reset between
 * two StartMenu calls models a new start of the game with saved prefs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : MenuTest
{
	/// <summary>
	/// Fetched on every access, so after a restart it gives the new menu.
	/// </summary>
	ConnectMenu Menu { get { return Live<ConnectMenu>(); } }

	void Room(string name, string map, string mode, int players = 1) { Do("room " + name + " " + map + " " + mode + " " + players); }

	[Fact]
	public void AFirstStartAsksForANameAndStartsTheTutorialOffline()
	{
		// A first start shows the name entry and the tutorial curtain instead of the entry screen,
		// then loads the tutorial offline with a 1200-second round.
		StartMenu(returningPlayer: false, seconds: 0.5f);
		Assert.True(Shown(Menu.profileIsimGirGo) && Shown(Menu.tutorPerdesi) && !Shown(Menu.girisEkrani));
		UntilMapLoaded();
		Assert.Equal("Tutor", SceneManager.GetActiveScene().name);
		Assert.True(PhotonNetwork.offlineMode);
		Assert.Equal(1200f, PhotonNetwork.room.CustomProperties["RoundDuration"]);
	}

	[Fact]
	public void EnteringANameSavesItAndAnEmptyOneGetsAGeneratedName()
	{
		StartMenu();
		Assert.Equal(new[] { "Tester", "Tester" }, new[] { StatisticManager.Static.playerNameUI.text, StatisticManager.Static.playerNameUIStats.text });
		// Entering a name saves it, updates the name label, and moves on to the control settings
		// screen.
		Do("click ConnectMenu.IsilGirEkraniAc", "type ConnectMenu.inputLabel Ayse", "click ConnectMenu.EnterName");
		Assert.Equal("Ayse", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal("Ayse", StatisticManager.Static.playerNameUI.text);
		Assert.True(Shown(Menu.kontrolSettingEkrani) && !Shown(Menu.profileIsimGirGo));
		Do("click ConnectMenu.IsilGirEkraniAc", "type ConnectMenu.inputLabel ...", "click ConnectMenu.EnterName");
		// Entering "..." saves a generated name instead: a fixed prefix, a space, and five digits.
		Assert.Matches("^玩家 [0-9]{5}$", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void MenuScreensOpenOverTheEntryScreenAndCloseBackToIt()
	{
		StartMenu();
		// Each row names the method that opens a screen, the method that closes it, and the
		// ConnectMenu field holding that screen.
		string[][] screens = {
			new[] { "ScoreboardAc", "ScoreboardKapa", "scoreboardEkrani" }, new[] { "SelectGameModeEkrani", "MenuFromSelectGameMode", "modeSelectEkrani" },
			new[] { "OurTeam", "OurTeam_Back", "ourTeamEkrani" }, new[] { "YoutubeVideoAc", "YoutubeVideoKapa", "videolarEkrani" },
			new[] { "SpinEkraniAc", "SpinEkraniKapa", "spinEkrani" }, new[] { "FreeMoneyAC", "FreeMoneyBack", "freeMoneyPanel" },
			new[] { "AnaSettingAc", "AnaSettingsKapa", "anaSettingEkrani" }, new[] { "ProfileEkraniAc", "ProfileEkraniKapa", "profileEkrani" },
			new[] { "SilahSecimEkraninaGit", "BackGunSelection", "silahSecimEkrani" }, new[] { "GameSelectEkraniAc", "GameSelectBack", "gameSelectEkrani" },
			new[] { "IAP_AC", "IAP_Back", "IAP_Ekrani" } };
		foreach (string[] s in screens)
		{
			// The screen is read by field name through reflection, so every third entry must name
			// a public field on ConnectMenu.
			GameObject screen = (GameObject)typeof(ConnectMenu).GetField(s[2]).GetValue(Menu);
			Do("click ConnectMenu." + s[0]);
			Assert.True(Shown(screen), s[0]);
			Do("click ConnectMenu." + s[1]);
			Assert.False(Shown(screen), s[1]);
			// Closing returns to the entry screen for every screen except the IAP screen.
			Assert.True(Shown(Menu.girisEkrani) || s[0] == "IAP_AC", s[1]);
		}
		Do("click QuestManager.QuestEkraniAc");
		Assert.True(Shown(Menu.quest_Ekrani));
	}

	[Fact]
	public void RatingOpensTheStorePageAndStopsAskingAndThePopUpComesEveryFifthMatch()
	{
		PlayerPrefs.SetInt("RatePopUp", 0);
		PlayerPrefs.SetInt("Win_Stat", 3);
		PlayerPrefs.SetInt("Lose_Stat", 1);
		StartMenu();
		Assert.True(Shown(Menu.rateEkraniPopUp) && Shown(Menu.rateButonu));
		// Printed returns the log text of the commands. The rate button must open the store page
		// with MenuScene.PackageId and save RatePopUp as 1, so the prompt is not shown again.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + MenuScene.PackageId, Printed("click ConnectMenu.GoToRate"));
		Assert.Equal(1, PlayerPrefs.GetInt("RatePopUp"));
		Do("click ConnectMenu.RateUs");
		Assert.True(Shown(Menu.rateEkrani));
		Assert.Contains("OpenURL", Printed("click ConnectMenu.GiveRate4_5"));
		Assert.True(Shown(Menu.tesekkurEkrani));
		Do("click ConnectMenu.RateBitir");
		Assert.True(Shown(Menu.girisEkrani) && !Shown(Menu.tesekkurEkrani));
		// OurPage also opens a URL.
		Assert.Contains("OpenURL https://game-page.example/", Printed("click ConnectMenu.OurPage"));
	}

	[Fact]
	public void ThePickedServerRegionIsUsedAndKeptForTheNextStart()
	{
		StartMenu();
		Do("click ConnectMenu.SelectServer", "click ConnectMenu.AsiaServer");
		Assert.Equal(CloudRegionCode.asia, PhotonNetwork.PhotonServerSettings.PreferredRegion);
		// Asia is saved as Server 2, and the next start reads it back into the preferred region.
		Assert.Equal(2, PlayerPrefs.GetInt("Server"));
		FrameLoop.Reset();
		StartMenu();
		Assert.Equal(CloudRegionCode.asia, PhotonNetwork.PhotonServerSettings.PreferredRegion);
	}

	[Fact]
	public void GoldBuysCoinsWhenThereIsEnoughAndGemPurchasesAreDeclined()
	{
		PlayerPrefs.SetInt("TotalGold", 120);
		StartMenu();
		// With 120 gold the coin pack costs 100, gives 6000 coins, and leaves 20 gold.
		Do("click ConnectMenu.Buy_100_Money");
		Assert.Equal(6000, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(20, PlayerPrefs.GetInt("TotalGold"));
		// With only 20 gold a second coin pack is refused, and the gem purchase also changes
		// neither total.
		Do("click ConnectMenu.Buy_100_Money", "click ConnectMenu.Buy_100_Gems");
		Assert.Equal(6000, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(20, PlayerPrefs.GetInt("TotalGold"));
	}

	[Fact]
	public void GameSelectMakesUpOpponentsAndShowsTheChosenModeAndMap()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "wait 0.3");
		for (int i = 0; i < 4; i++)
		{
			Assert.NotEqual("", PlayerPrefs.GetString("rakipName" + i));
			// The default of -1 makes a missing country fail the check; each of the four opponents
			// needs a name and a country from 0 to 13.
			Assert.InRange(PlayerPrefs.GetInt("rakipUlke" + i, -1), 0, 13);
		}
		Assert.True(Shown(Menu.quickBattleTDM));
		Do("toggle ConnectMenu.quickMapsTM[2]", "wait 0.3");
		// Choosing map toggle 2 highlights SecilenMap[1] and saves RandomMode as 0.
		Assert.True(Menu.SecilenMap[1].activeSelf && !Menu.SecilenMap[0].activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("RandomMode"));
		Do("click ConnectMenu.QuickDeathMacth", "wait 0.3");
		Assert.True(Shown(Menu.quickDeathMatchPanel) && Shown(Menu.quickBattleDM) && !Shown(Menu.quickBattleTDM));
		Do("click ConnectMenu.NationFight", "wait 0.3");
		Assert.True(Shown(Menu.quickNationPanel) && Shown(Menu.quickBattleNation));
	}

	[Fact]
	public void QuickPlayJoinsTheLobbyRoomOnTheChosenMap()
	{
		StartMenu();
		Room("Other1", "Dust Town", "TDM");
		Room("Other2", "Harbor", "TDM");
		Do("click ConnectMenu.GameSelectEkraniAc", "toggle ConnectMenu.quickMapsTM[3]", "wait 0.3", "click ConnectMenu.QuickJoinTDM");
		// The room must be found again after the cancel: Other2, whose map Harbor is the one
		// picked with toggle 3.
		Do("wait 3", "click ConnectMenu.CancelPlay", "wait 0.5", "click ConnectMenu.QuickJoinTDM");     // found, then cancelled: found again
		UntilMapLoaded();
		Assert.Equal("Other2", PhotonNetwork.room.Name);
		Assert.Equal("Harbor", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void QuickPlayCreatesOneTdmRoomWithoutKillLimitWhenNoneMatches()
	{
		StartMenu();
		Room("Other1", "Dust Town", "FFA");
		Room("Other2", "Harbor", "FFA");
		Room("Other3", "Dust Town", "TDM");
		// No TDM room is on Ice Town, the map of toggle 1, so quick play has to create one.
		Do("click ConnectMenu.GameSelectEkraniAc", "toggle ConnectMenu.quickMapsTM[1]", "wait 0.3");
		string log = Printed("click ConnectMenu.QuickJoinTDM", "wait 5");
		UntilMapLoaded();
		// Exactly one create attempt may appear in the log. The new room is named "Room ...",
		// carries the map and mode, and has no KillLimit.
		Assert.Single(Regex.Matches(log, "Begin joining/creating new room"));
		Assert.StartsWith("Room ", PhotonNetwork.room.Name);
		Assert.Equal("Ice Town", PhotonNetwork.room.CustomProperties["MapName"]);
		Assert.Equal("TDM", PhotonNetwork.room.CustomProperties["GameMode"]);
		Assert.False(PhotonNetwork.room.CustomProperties.ContainsKey("KillLimit"));
		Do("wait 1", "click NGUI_Control.LeaveRoom", "wait 1");
		// After leaving, the created room is gone from the list and only the three listed rooms
		// remain.
		Assert.Equal(new[] { "Other1", "Other2", "Other3" }, PhotonNetwork.GetRoomList().Select(r => r.Name));
	}

	[Fact]
	public void QuickDeathmatchAndNationMatchMakeTheirRooms()
	{
		StartMenu();
		// A deathmatch on map toggle 1 makes an FFA room on Dust Town with a kill limit of 50.
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickDeathMacth", "toggle ConnectMenu.quickMapsDM[1]", "wait 0.3", "click ConnectMenu.QuickJoinDM");
		UntilMapLoaded();
		Assert.Equal("FFA", PhotonNetwork.room.CustomProperties["GameMode"]);
		Assert.Equal(50, PhotonNetwork.room.CustomProperties["KillLimit"]);
		Assert.Equal("Dust Town", SceneManager.GetActiveScene().name);

		FrameLoop.Reset();
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.NationFight", "toggle ConnectMenu.quickMapsNation[3]", "wait 0.3", "click ConnectMenu.QuickJoinNation");
		// A nation match on map toggle 3 saves NationMatch 1 and GelenUlke 4, and the player's
		// RakipUlkeInt becomes 4.
		Assert.Equal(1, PlayerPrefs.GetInt("NationMatch"));
		Assert.Equal(4, PlayerPrefs.GetInt("GelenUlke"));
		UntilMapLoaded();
		Assert.Equal(4, PhotonNetwork.player.CustomProperties["RakipUlkeInt"]);
	}

	[Fact]
	public void QuickDeathmatchJoinsTheListedRoomOnTheChosenMapAlsoAfterACancel()
	{
		StartMenu();
		Room("Other1", "Harbor", "FFA");
		Room("Other2", "Dust Town", "FFA");
		// Opens quick-play preparation and waits 2.5 seconds before switching to deathmatch on
		// Dust Town.
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickPlayHazirlik", "wait 2.5", "click ConnectMenu.QuickDeathMacth", "toggle ConnectMenu.quickMapsDM[1]", "wait 0.3");
		Do("click ConnectMenu.QuickJoinDM", "wait 1", "click ConnectMenu.CancelPlay", "wait 0.5", "click ConnectMenu.QuickJoinDM");
		UntilMapLoaded();
		Assert.Equal("Other2", PhotonNetwork.room.Name);
		// Other2 had one player, so joining makes two.
		Assert.Equal(2, PhotonNetwork.room.PlayerCount);
	}

	[Fact]
	public void CancellingQuickPlayRestoresTheGameSelectScreen()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickJoinTDM", "wait 0.5");
		// While searching, the loading bar replaces the game-select panels; cancelling must bring
		// back the panels and the custom button.
		Assert.True(Shown(Menu.loadingBarGO) && !Shown(Menu.gameSelectPanelleri));
		Do("click ConnectMenu.CancelPlay", "wait 0.3");
		Assert.True(!Shown(Menu.loadingBarGO) && Shown(Menu.gameSelectPanelleri) && Shown(Menu.customButtonGO));
	}

	[Fact]
	public void TheCustomLobbyListsTheRoomsOnceAndJoinsTheSelectedOne()
	{
		StartMenu();
		Room("Other1", "Dust Town", "TDM");
		Room("Other2", "Harbor", "FFA");
		// Refreshing after the first listing must not add the rooms again, so there are still two
		// rows.
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.CustomPlay", "wait 2", "click ConnectMenu.RefreshRoom", "wait 2");
		Transform list = Menu.roomObjeParent.transform;
		Assert.Equal(2, list.childCount);
		// Row 0's room name and row 1's map are read from their labels.
		Assert.Equal(new[] { "Other1", "Harbor" }, new[] { list.GetChild(0).Find("RoomNameText").GetComponent<UILabel>().text, list.GetChild(1).Find("Map").GetComponent<UILabel>().text });
		// Join stays disabled until a room is toggled; rooms[1] is Other2.
		Assert.False(Menu.joinButton.isEnabled);
		Do("toggle ConnectMenu.rooms[1]", "wait 0.3");
		Assert.True(Menu.joinButton.isEnabled);
		Do("click ConnectMenu.Join");
		UntilMapLoaded();
		Assert.Equal("Other2", PhotonNetwork.room.Name);
		Assert.Equal(2, PhotonNetwork.room.PlayerCount);
	}

	[Fact]
	public void ACustomRoomIsCreatedWithItsSettings()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.CustomPlay", "wait 2", "click ConnectMenu.CreatePanelAc",
			"click ConnectMenu.FFA", "click ConnectMenu.KillLimitArttir", "toggle ConnectMenu.customMaps[2]", "type ConnectMenu.roomNameLabel My Room", "wait 0.3");
		// One kill-limit raise shows 75.
		Assert.Equal("75", Menu.killLimitText.text);
		Do("click ConnectMenu.CreateRoom");
		UntilMapLoaded();
		Room room = PhotonNetwork.room;
		Assert.Equal("My Room", room.Name);
		// The room carries the typed name, Harbor from map toggle 2, FFA, 270 seconds and the kill
		// limit of 75, with room for 4 players. FFA is saved as game mode 1.
		Assert.Equal(new object[] { "Harbor", "FFA", 270f, 75 }, new[] { room.CustomProperties["MapName"], room.CustomProperties["GameMode"], room.CustomProperties["RoundDuration"], room.CustomProperties["KillLimit"] });
		Assert.Equal(4, room.MaxPlayers);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedGameMode"));
	}

	[Fact]
	public void SavedSelectionsOutOfRangeAreClampedAtStart()
	{
		// Mode 7, map 9 and limit 8 are out of range. At start they are pulled back: the TDM
		// button is disabled, the FFA button enabled, and the limit label reads 4.
		PlayerPrefs.SetInt("SelectedGameMode", 7);
		PlayerPrefs.SetInt("SelectedMap", 9);
		PlayerPrefs.SetInt("SelectedPlayerLimit", 8);
		StartMenu();
		Assert.False(Menu.tdmButton.isEnabled);
		Assert.True(Menu.ffaButton.isEnabled);
		Assert.Equal("4", Menu.playerLimitLabel.text);
	}

	[Theory]
	[InlineData("SinglePlayer", "Single0", 600f)]
	[InlineData("VS_Mode", "Ice Town", 120f)]
	public void OfflineModesCreateTheirRoomOnTheirMap(string button, string map, float duration)
	{
		StartMenu();
		Do("click ConnectMenu." + button, "wait 0.5");
		// VS mode first shows the league search panel before its map loads.
		if (button == "VS_Mode") Assert.True(Shown(LigSistemi.Static.aramaPaneli));
		UntilMapLoaded();
		Assert.True(PhotonNetwork.offlineMode);
		Assert.Equal(map, SceneManager.GetActiveScene().name);
		Assert.Equal(duration, PhotonNetwork.room.CustomProperties["RoundDuration"]);
	}

	[Fact]
	public void ALoadedMapGetsTheRoomControllerWithItsSpawnPointsAndTheMenuGoes()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "toggle ConnectMenu.quickMapsTM[1]", "wait 0.3", "click ConnectMenu.QuickJoinTDM");
		ConnectMenu menu = Menu;
		// Steps up to 400 frames until a room exists, then records the loading bar on each frame
		// while the menu scene is still active.
		for (int i = 0; i < 400 && PhotonNetwork.room == null; i++) FrameLoop.Step();
		var progress = new System.Collections.Generic.List<float>();
		while (SceneManager.GetActiveScene().buildIndex == 0) { FrameLoop.Step(); progress.Add(menu.loadingBarUISlider.value); }
		// The bar must reach at least 0.6 and never go down.
		Assert.True(progress.Max() >= 0.6f && progress.SequenceEqual(progress.OrderBy(v => v)));
		FrameLoop.Step();
		RoomController rc = GameObject.Find("_RoomController(Clone)").GetComponent<RoomController>();
		// After one more frame the room controller stands at the welcome camera and shares the
		// spawn manager's team B spawn points. The menu is gone, and the message queue is running
		// again.
		Assert.Equal(SpawnManager.Static.WelcomeCamera.position, rc.transform.position);
		Assert.Same(SpawnManager.Static.SpawnPointsB[3], rc.teamBSpawnPoints[3]);
		Assert.Empty(Object.FindObjectsOfType<ConnectMenu>());
		Assert.True(PhotonNetwork.isMessageQueueRunning);
	}

	[Fact]
	public void AFailedJoinOrConnectRestoresTheButtonsAndShowsTheError()
	{
		StartMenu();
		// A room listed with 4 players is full, so joining it fails.
		Room("Full1", "Harbor", "TDM", 4);
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.CustomPlay", "wait 2", "toggle ConnectMenu.rooms[0]", "wait 0.3", "click ConnectMenu.Join", "wait 4");
		Assert.Equal("Unable to Connect to Server, Please Try Again...", Menu.createDurumText.text);
		Assert.Equal("Unable to create / join new room, please try again", GameSettings.errorText);
		// The failed join shows its errors and brings back the lobby buttons instead of the
		// loading bar.
		Assert.True(Shown(Menu.loobyButtonsGO) && !Shown(Menu.loadingBarGO));

		FrameLoop.Reset();
		StartMenu();
		// With the server unreachable, quick play fails to connect; that shows its own errors and
		// restores the game-select panels.
		PhotonStandIn.serverReachable = false;
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickJoinTDM", "wait 1");
		Assert.Equal("连接失败，请重试...", Menu.createDurumText.text);
		Assert.Equal("连接错误，请重试", GameSettings.errorText);
		Assert.True(Shown(Menu.gameSelectPanelleri) && !Shown(Menu.loadingBarGO));
	}

	[Fact]
	public void MainMenuLeavesTheRoomBeforeTheMapLoads()
	{
		StartMenu();
		Do("click ConnectMenu.GameSelectEkraniAc", "click ConnectMenu.QuickJoinTDM");
		for (int i = 0; i < 400 && PhotonNetwork.room == null; i++) FrameLoop.Step();
		// A non-empty error text is set first, so the check shows that MainMenu clears it as well
		// as leaving the room.
		GameSettings.errorText = "old";
		Do("click ConnectMenu.MainMenu");
		Assert.Null(PhotonNetwork.room);
		Assert.Equal("", GameSettings.errorText);
	}
}
