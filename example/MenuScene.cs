// The menu scene (build index 0) as the Unity scene holds it: the armory, quests, tutorial hints,
// timed videos, the online save and the managers. Values a scene would set (prices, stats, costs,
// chances, goals) are plain ones chosen here; the tests use the same.
using System;
using UnityEngine;
using static Build;

/// <summary>
/// Holds the armory's fixed tables (gun names, levels, prices, clip sizes and upgrade curves) and
/// builds the menu scene from them. Build creates the managers and UI Root, then Menu, Armory and
/// Quests fill ConnectMenu, SilahSecim and QuestManager with screens, toggles and labels. Each of
/// those returns its component so Build can link them to one another, for example handing the
/// armory the shortage screens that ConnectMenu owns. GunNames, GunLevels, GunPrices and GunClips
/// are parallel arrays of 21 entries indexed by gun ID. Gun, GunNames and Toggles also serve the
/// HUD and match builders.
/// </summary>
public static class MenuScene
{
	public static readonly string[] GunNames = { "Glock", "USP", "P228", "Desert Eagle", "Five-Seven", "Mac10", "TMP", "MP5", "UMP", "P90",
		"Famas", "Galil", "AK47", "M4A1", "SG552", "Sawed-Off", "Nova", "M4", "M1 Garand", "AWP", "Barrett" };
	/// <summary>
	/// Level per gun index, which Gun copies into WeaponStats.level.
	/// </summary>
	public static readonly int[] GunLevels = { 1, 1, 4, 6, 8, 1, 1, 5, 7, 9, 10, 12, 14, 16, 18, 11, 13, 15, 17, 20, 25 };
	/// <summary>
	/// Price per gun index, copied into SilahSecim.gunPrices. Indexes 0 (Glock) and 5 (Mac10) cost
	/// nothing.
	/// </summary>
	public static readonly int[] GunPrices = { 0, 1500, 3000, 6000, 9000, 0, 4000, 8000, 12000, 16000, 20000, 24000, 30000, 36000, 42000,
		22000, 28000, 34000, 40000, 50000, 60000 };
	/// <summary>
	/// Clip size per gun index. Gun sets capacity to it and maxCapacity to three clips, for example
	/// 40 and 120 for AK47 at index 12.
	/// </summary>
	public static readonly int[] GunClips = { 20, 12, 13, 7, 20, 30, 30, 30, 25, 50, 25, 35, 40, 30, 30, 7, 8, 7, 8, 10, 10 };
	/// <summary>
	/// Upgrade tables hold one entry per level index, 0 to 49, and the armory builds this many star
	/// buttons per row.
	/// </summary>
	public const int Levels = 50;

	/// <summary>Upgrade to level j+1: coins below level 30, gold from there on.</summary>
	public static int UpgradeCost(int j) { return j < 30 ? 500 * (j + 1) : 20 + 5 * (j - 30); }
	/// <summary>
	/// UpgradeCost jumps from 500 × 30 = 15000 coins at index 29 to 20 gold at index 30, then rises
	/// 5 per level to 115 at index 49. The chance falls 2 per level from 90 with a floor of 10:
	/// index 0 gives 90, index 20 gives 50, and index 40 or above gives 10.
	/// </summary>
	public static int UpgradeChance(int j) { return Math.Max(10, 90 - 2 * j); }

	/// <summary>
	/// Stats scale linearly with the index. For i = 12: damage 20 + 36 = 56, moveSpeed 226,
	/// fireRate 10 - 3.6 = 6.4, reloadTime 2.1, and rentCount 3, since every index above 5 gets 3.
	/// The skill flags pick out single indexes, except zoom, which covers 18 and up.
	/// </summary>
	public static WeaponStats Gun(int i)
	{
		return new WeaponStats
		{
			name = GunNames[i], level = GunLevels[i], rentCount = i > 5 ? 3 : 0,
			damage = 20 + 3 * i, moveSpeed = 250 - 2 * i, fireRate = 10 - 0.3f * i, reloadTime = 1.5f + 0.05f * i,
			capacity = GunClips[i], maxCapacity = 3 * GunClips[i],
			upgradeDamage = Table(Levels, j => 2f + j * 0.5f), upgradeCost = Table(Levels, UpgradeCost), upgradeChance = Table(Levels, UpgradeChance),
			speedMoveSkill = i == 5, healthRegenerationSkill = i == 9, vampireHitSkill = i == 12, criticalStrikeChanceSkill = i == 12,
			zoomSkill = i >= 18, headHunterSkill = i == 19, armorRegenenerationSkill = i == 13, extraHeathKitSkill = i == 16,
		};
	}

	public static void Build()
	{
		// Unlike the match's Managers, this set adds Purchaser, IntegrationTimedRewards, GPS_AKI
		// and ObnozoDataBase, and has no music source.
		Transform managers = Go("Managers", null).transform;
		SoundController sound = managers.gameObject.AddComponent<SoundController>();
		sound.audioSource = managers.gameObject.AddComponent<AudioSource>();
		managers.gameObject.AddComponent<CoinController>();
		managers.gameObject.AddComponent<StatisticManager>();
		managers.gameObject.AddComponent<UnityAds>().videoParaOdulleri = new[] { 200, 300, 500 };
		managers.gameObject.AddComponent<Purchaser>();
		managers.gameObject.AddComponent<FacebookManager>();
		managers.gameObject.AddComponent<IntegrationTimedRewards>();
		managers.gameObject.AddComponent<QuestController>();
		managers.gameObject.AddComponent<GPS_AKI>();
		managers.gameObject.AddComponent<RankCounter>();
		// PHP_path comes from the WEBDB_URL environment variable, with a fixed local default when
		// the variable is unset.
		managers.gameObject.AddComponent<ObnozoDataBase>().PHP_path = Environment.GetEnvironmentVariable("WEBDB_URL") ?? "http://127.0.0.1:8080/";
		Add<AdmobManager>("AdmobManager", null);

		Transform ui = Go("UI Root", null).transform;
		// Giris is built active and HangarPerde inactive, and both are handed to ConnectMenu and
		// to QuestManager.
		GameObject giris = Screen("Giris", ui, true);
		GameObject perde = Go("HangarPerde", ui, false);
		// Menu runs first because the next lines read screens it creates: the profile stats label
		// goes under profileEkrani, and Armory is built on silahSecimEkrani and silahSecimSahnesi.
		ConnectMenu cm = Menu(ui, giris, perde);
		StatisticManager stats = managers.GetComponent<StatisticManager>();
		stats.playerNameUI = Add<UILabel>("playerNameUI", giris.transform);
		stats.playerNameUIStats = Add<UILabel>("playerNameUIStats", cm.profileEkrani.transform);
		SilahSecim armory = Armory(ui, cm.silahSecimEkrani, cm.silahSecimSahnesi);
		armory.yetersizParaEkrani = cm.yetersizParaEkrani;
		armory.yetersizGoldEkrani = cm.yetersizGoldEkrani;
		// Quests creates the quest screen, and the result is assigned back onto ConnectMenu.
		cm.quest_Ekrani = Quests(ui, giris, perde).questEkrani;

		UI_Tutorial tutor = Add<UI_Tutorial>("Tutorial", ui);
		// Each tutorial hint is a one-element array holding an inactive object.
		tutor.weaponUpgradeIdentificator = Gos("weaponUpgradeHint", 1, tutor.transform, false);
		tutor.rankPrizeIdentificator = Gos("rankPrizeHint", 1, tutor.transform, false);
		tutor.freeCoinIdentificator = Gos("freeCoinHint", 1, tutor.transform, false);
		tutor.singlePlayerIdentificator = Gos("singlePlayerHint", 1, tutor.transform, false);

		TimedVideo next = null;
		// Videos are built from id 2 down to 0 so each can take the one built before it as
		// sonrakiTimedVideo. This gives the chain TimedVideo0 → 1 → 2, with TimedVideo2's link
		// left null. Every videoButton starts disabled.
		for (int id = 2; id >= 0; id--)
		{
			TimedVideo video = Add<TimedVideo>("TimedVideo" + id, cm.freeMoneyPanel.transform);
			video.id = id;
			video.sonrakiTimedVideo = next;
			video.videoButton = Add<UIButton>("videoButton", video.transform);
			video.videoButton.isEnabled = false;
			next = video;
		}

		ObnozoLeaderboard board = Add<ObnozoLeaderboard>("Leaderboard", ui);
		// Ten leaderboard rows under scoreboardEkrani, against five per team on the match
		// scoreboard.
		board.playerInfos = Many<PlayerInfo>("Row", 10, cm.scoreboardEkrani.transform);

		GiftFromDeveloper gift = Add<GiftFromDeveloper>("DevGift", ui);
		gift.devGiftEkrani = Go("devGiftEkrani", gift.transform, false);
		gift.devGiftButton = Go("devGiftButton", gift.transform, false);
		CheatControl cheat = Add<CheatControl>("Cheat", ui);
		cheat.cheaterEkrani = Go("cheaterEkrani", cheat.transform, false);
		LigSistemi lig = Add<LigSistemi>("LigSistemi", ui);
		lig.aramaPaneli = Go("aramaPaneli", lig.transform, false);
		lig.rakipBulundu = Go("rakipBulundu", lig.transform, false);
	}

	/// <summary>
	/// The map names size mapsNames, availableMaps, the deathmatch and custom map toggles and the
	/// SecilenMap objects, so adding a name resizes each of them.
	/// </summary>
	public static readonly string[] MapNames = { "Ice Town", "Dust Town", "Harbor" };
	public const string PackageId = "com.example.shooter";

	// The menu object: ConnectMenu and the screens it switches between.
	static ConnectMenu Menu(Transform ui, GameObject giris, GameObject perde)
	{
		GameObject menu = Go("Menu", null);
		menu.AddComponent<OptionsSettings>();
		ConnectMenu cm = menu.AddComponent<ConnectMenu>();
		// Registers ui for cm in Placeholders.ParentFor, as is done for the armory, the quests and
		// the HUD.
		Placeholders.ParentFor[cm] = ui;
		cm.girisEkrani = giris;
		cm.hangarPerde = perde;
		cm.gamePackageID = PackageId;
		cm.mapsNames = (string[])MapNames.Clone();
		cm.availableMaps = Table(MapNames.Length, i => new ConnectMenu.AvailableMaps { mapName = MapNames[i] });
		// Fourteen name sets, one per country index c, each holding Oyuncu{c}a, Oyuncu{c}b and
		// Oyuncu{c}c.
		cm.dostRakipUlkeIsimleri = Table(14, c => new Names { names = new[] { "Oyuncu" + c + "a", "Oyuncu" + c + "b", "Oyuncu" + c + "c" } });
		// Loads "_RoomController", the name under which MatchScenes.RegisterPrefabs registers the
		// room controller.
		cm.roomControllerPrefab = (GameObject)Resources.Load("_RoomController");
		cm.roomObje = FrameLoop.BuildAsset(() =>
		{
			GameObject row = Go("RoomRow", null);
			row.AddComponent<UIWidget>();
			// A room row is a UIWidget with a UIToggle in group 9 and four labels. The toggle
			// command in Commands reaches this UIToggle through the row object.
			row.AddComponent<UIToggle>().group = 9;
			foreach (string label in new[] { "RoomNameText", "GameModeText", "PlayersText", "Map" }) Add<UILabel>(label, row.transform);
			return row;
		});

		cm.main_Scenes = Go("main_Scenes", ui);
		cm.gold_money_buttons = Go("gold_money_buttons", ui);
		cm.IAP_Scenes = Go("IAP_Scenes", ui, false);
		cm.IAP_Ekrani = Go("IAP_Ekrani", cm.IAP_Scenes.transform, false);
		cm.coin_IAP_Ekrani = Go("coin_IAP_Ekrani", cm.IAP_Scenes.transform, false);
		// These names are set by reflection, so each must match a public field of ConnectMenu
		// exactly. GetField returns null for a misspelt or non-public name, and the SetValue call
		// then throws. This list gets plain inactive objects.
		foreach (string screen in new[] { "scoreboardEkrani", "modeSelectEkrani", "rateEkrani", "rateEkraniPopUp", "rateButonu", "tesekkurEkrani",
			"freeMoneyPanel", "videolarEkrani", "ourTeamEkrani", "spinEkrani", "anaSettingEkrani", "tutorPerdesi", "gunBildirim" })
			typeof(ConnectMenu).GetField(screen).SetValue(cm, Go(screen, ui, false));
		// Same reflection pattern, but built through Screen, so each of these screens also carries
		// a disabled TweenScale.
		foreach (string screen in new[] { "yetersizParaEkrani", "yetersizGoldEkrani", "profileIsimGirGo", "profileEkrani", "kontrolSettingEkrani",
			"graphicSettingEkrani", "selectServerEkrani", "silahSecimEkrani", "silahSecimSahnesi" })
			typeof(ConnectMenu).GetField(screen).SetValue(cm, Screen(screen, ui, false));
		// inputLabel goes under profileIsimGirGo, which the loop above has just created.
		cm.inputLabel = Add<UILabel>("inputLabel", cm.profileIsimGirGo.transform);
		cm.inputLabel.text = "...";

		cm.gameSelectEkrani = Go("gameSelectEkrani", ui, false);
		Transform select = cm.gameSelectEkrani.transform;
		cm.gameSelectPanelleri = Go("gameSelectPanelleri", select);
		cm.vsPaneli = Go("vsPaneli", select, false);
		cm.randomMapShowCase = Go("randomMapShowCase", select, false);
		cm.secilenMapShowCase = Go("secilenMapShowCase", select, false);
		Transform panels = cm.gameSelectPanelleri.transform;
		cm.quickDeathMatchPanel = Go("quickDeathMatchPanel", panels, false);
		cm.quickTeamFightPanel = Go("quickTeamFightPanel", panels);
		cm.quickNationPanel = Go("quickNationPanel", panels, false);
		cm.vsPanel = Go("vsPanel", panels, false);
		cm.quickDeathMatchSeciliEffect = Go("quickDeathMatchSeciliEffect", panels, false);
		cm.quickTeamFightSeciliEffect = Go("quickTeamFightSeciliEffect", panels);
		cm.quickNationSeciliEffect = Go("quickNationSeciliEffect", panels, false);
		cm.vsSeciliEffect = Go("vsSeciliEffect", panels, false);
		cm.quickMapsDM = Toggles("dmMap", MapNames.Length, 11, cm.quickDeathMatchPanel.transform);
		// The team-fight list has one toggle more than there are maps (4), while the deathmatch
		// and custom lists have exactly three.
		cm.quickMapsTM = Toggles("tdmMap", MapNames.Length + 1, 12, cm.quickTeamFightPanel.transform);
		// Each toggle list gets its own group number: 11 to 14 here, 1 to 5 in the armory and 15
		// for the HUD inventory. A choice in one list therefore stays independent of the others.
		cm.quickMapsNation = Toggles("nation", 11, 13, cm.quickNationPanel.transform);
		cm.SecilenMap = Gos("SecilenMap", MapNames.Length, cm.secilenMapShowCase.transform, false);
		// The first entry of each quick-match list starts selected, and the custom maps do the
		// same below.
		cm.quickMapsTM[0].value = cm.quickMapsDM[0].value = cm.quickMapsNation[0].value = true;
		cm.quickBattleDM = Go("quickBattleDM", select, false);
		cm.quickBattleTDM = Go("quickBattleTDM", select, false);
		cm.quickBattleNation = Go("quickBattleNation", select, false);
		cm.quick1vs1 = Go("quick1vs1", select, false);
		cm.customButtonGO = Go("customButtonGO", select);
		cm.gameSelectBackButtonGO = Go("gameSelectBackButtonGO", select);
		cm.gameSelectInfo = Add<UILabel>("gameSelectInfo", select);
		cm.loadingBarGO = Go("loadingBarGO", ui, false);
		cm.loadingBarUISlider = Add<UISlider>("loadingBarUISlider", cm.loadingBarGO.transform);
		cm.loadingText = Add<UILabel>("loadingText", cm.loadingBarGO.transform);
		cm.loadingSayacText = Add<UILabel>("loadingSayacText", cm.loadingBarGO.transform);

		cm.lobbyEkrani = Go("lobbyEkrani", ui, false);
		// roomObjeParent holds the GameObject of the UIGrid, not the UIGrid component itself.
		cm.roomObjeParent = Add<UIGrid>("roomObjeParent", cm.lobbyEkrani.transform).gameObject;
		cm.loobyButtonsGO = Go("loobyButtonsGO", cm.lobbyEkrani.transform);
		cm.joinButton = Add<UIButton>("joinButton", cm.loobyButtonsGO.transform);
		cm.refreshingCustomTextGO = Go("refreshingCustomTextGO", cm.lobbyEkrani.transform, false);
		cm.refreshingTextGO = Go("refreshingTextGO", cm.lobbyEkrani.transform, false);
		cm.createEkrani = Go("createEkrani", ui, false);
		Transform create = cm.createEkrani.transform;
		cm.customMaps = Toggles("customMap", MapNames.Length, 14, create);
		cm.customMaps[0].value = true;
		cm.killLimitGO = Go("killLimitGO", create);
		cm.killLimitText = Add<UILabel>("killLimitText", cm.killLimitGO.transform);
		cm.createButton = Go("createButton", create);
		cm.roomNameLabel = Add<UILabel>("roomNameLabel", create);
		cm.roomNameLabel.text = "Press here to type";
		return cm;
	}

	static SilahSecim Armory(Transform ui, GameObject screen, GameObject scene)
	{
		SilahSecim s = Add<SilahSecim>("Armory", ui);
		Placeholders.ParentFor[s] = screen.transform;
		Transform t = screen.transform;
		// The armory gets its own WeaponStats per gun from Gun, separate from the ones the HUD
		// builds.
		s.weaopanStats = Table(GunNames.Length, Gun);
		// Armor uses a flat 10 per upgrade level and the guns' cost curve, but its upgradeChance
		// array has only one entry.
		s.armorStat = new WeaponStats { name = "Armor", upgradeDamage = Table(Levels, j => 10f), upgradeCost = Table(Levels, UpgradeCost), upgradeChance = new[] { 1 } };
		s.gunPrices = (int[])GunPrices.Clone();

		// Screens built with Screen carry a disabled TweenScale. Of those built here, only
		// silahEkrani starts active.
		s.silahEkrani = Screen("silahEkrani", t, true);
		s.satisEkrani = Screen("satisEkrani", t, false);
		s.satisEkraniUpgrade = Screen("satisEkraniUpgrade", t, false);
		s.upgradeSuccessEkrani = Screen("upgradeSuccessEkrani", t, false);
		s.upgradeFailedEkrani = Screen("upgradeFailedEkrani", t, false);
		s.videoYokEkrani = Go("videoYokEkrani", t, false);
		s.odulAldinEkrani = Go("odulAldinEkrani", t, false);
		s.equipBildirimGo = Go("equipBildirimGo", t, false);
		s.upgradeMuzzle = Go("upgradeMuzzle", t, false);
		s.chanceActiveGO = Go("chanceActiveGO", t, false);
		s.chanceActiveGO_1 = Go("chanceActiveGO_1", t, false);
		s.chanceActiveGO_2 = Go("chanceActiveGO_2", t, false);
		s.armorStatButtons = Go("armorStatButtons", t, false);

		Transform buttons = s.silahEkrani.transform;
		s.buyButtonGO = Add<UIButton>("buyButtonGO", buttons).gameObject;
		s.yetersizGunLvl = Add<UILabel>("yetersizGunLvl", buttons).gameObject;
		// One star button per upgrade level, 50 in each row.
		s.stars = Many<UIButton>("star", Levels, Go("stars", buttons).transform);
		s.starsUpgrade = Many<UIButton>("starUpgrade", Levels, Go("starsUpgrade", s.satisEkraniUpgrade.transform).transform);

		s.pistolTable = Go("pistolTable", t, false);
		// The SMG table starts visible and the other gun and armor tables start hidden.
		s.smgTable = Go("smgTable", t, true);
		s.rifleTable = Go("rifleTable", t, false);
		s.shotgunTable = Go("shotgunTable", t, false);
		s.sniperTable = Go("sniperTable", t, false);
		s.armorTable = Go("armorTable", t, false);
		// Toggle counts follow the gun classes: 5 pistols, 5 SMGs, 5 rifles, 3 shotguns and 3
		// snipers make 21, each class in its own group from 1 to 5.
		s.pistolToggles = Toggles("pistol", 5, 1, s.pistolTable.transform);
		s.smgToggles = Toggles("smg", 5, 2, s.smgTable.transform);
		s.rifleToggles = Toggles("rifle", 5, 3, s.rifleTable.transform);
		s.shotgunToggles = Toggles("shotgun", 3, 4, s.shotgunTable.transform);
		s.sniperToggles = Toggles("sniper", 3, 5, s.sniperTable.transform);
		s.gunLevelText = Many<UILabel>("gunLevelText", GunNames.Length, Go("gunLevels", t).transform);

		Transform models = Go("Models", scene.transform).transform;
		// The model groups use the same per-class counts as the toggles, and these model objects
		// start active.
		s.pistolModels = Go("pistolModels", models); s.pistols = Gos("pistol", 5, s.pistolModels.transform);
		s.smgModels = Go("smgModels", models); s.smgs = Gos("smg", 5, s.smgModels.transform);
		s.rifleModels = Go("rifleModels", models); s.rifles = Gos("rifle", 5, s.rifleModels.transform);
		s.shotgunModels = Go("shotgunModels", models); s.shotguns = Gos("shotgun", 3, s.shotgunModels.transform);
		s.sniperModels = Go("sniperModels", models); s.snipers = Gos("sniper", 3, s.sniperModels.transform);

		s.equippedTexts = Gos("equipped", GunNames.Length, Go("equippedTexts", t).transform, false);
		Transform inventory = Go("Inventory", t).transform;
		s.invertoryPistol = Gos("pistol", 5, inventory, false);
		// The inventory splits 5 pistols from the remaining GunNames.Length - 5 = 16 primaries,
		// the same split PlayerBody uses.
		s.invertoryPrimary = Gos("primary", GunNames.Length - 5, inventory, false);
		return s;
	}

	public static UIToggle[] Toggles(string name, int count, int group, Transform parent)
	{
		UIToggle[] toggles = Many<UIToggle>(name, count, parent);
		// Every toggle from one call shares the same group.
		foreach (UIToggle toggle in toggles) toggle.group = group;
		return toggles;
	}

	static QuestManager Quests(Transform ui, GameObject giris, GameObject perde)
	{
		QuestManager q = Add<QuestManager>("Quests", ui);
		q.girisEkrani = giris;
		q.hangarPerde = perde;
		q.questEkrani = Screen("questEkrani", q.transform, false);
		q.bildirimGO = Go("bildirimGO", giris.transform, false);
		// Six quest kinds, each with a three-step goal array and an odul value, ranging from 0.02
		// for damage to 20 for triple kills.
		q.questObjeleri = new[]
		{
			new QuestObject { kill = new[] { 5, 10, 20 }, odul = 2f },
			new QuestObject { killDouble = new[] { 1, 2, 3 }, odul = 10f },
			new QuestObject { killTriple = new[] { 1, 2, 3 }, odul = 20f },
			new QuestObject { win = new[] { 1, 3, 5 }, odul = 8f },
			new QuestObject { headshot = new[] { 3, 5, 10 }, odul = 3f },
			new QuestObject { damage = new[] { 500, 1000, 2000 }, odul = 0.02f },
		};
		Transform screen = q.questEkrani.transform;
		q.getButton0 = Go("getButton0", screen, false); q.getButton1 = Go("getButton1", screen, false); q.getButton2 = Go("getButton2", screen, false);
		q.questProgress0 = Go("questProgress0", screen); q.questProgress1 = Go("questProgress1", screen); q.questProgress2 = Go("questProgress2", screen);
		Placeholders.ParentFor[q] = screen;
		return q;
	}
}
