// The menu scene (build index 0) as the Unity scene holds it: the armory, quests, tutorial hints,
// timed videos, the online save and the managers. Values a scene would set (prices, stats, costs,
// chances, goals) are plain ones chosen here; the tests use the same.
using System;
using UnityEngine;
using static Build;

public static class MenuScene
{
	public static readonly string[] GunNames = { "Glock", "USP", "P228", "Desert Eagle", "Five-Seven", "Mac10", "TMP", "MP5", "UMP", "P90",
		"Famas", "Galil", "AK47", "M4A1", "SG552", "Sawed-Off", "Nova", "M4", "M1 Garand", "AWP", "Barrett" };
	public static readonly int[] GunLevels = { 1, 1, 4, 6, 8, 1, 1, 5, 7, 9, 10, 12, 14, 16, 18, 11, 13, 15, 17, 20, 25 };
	public static readonly int[] GunPrices = { 0, 1500, 3000, 6000, 9000, 0, 4000, 8000, 12000, 16000, 20000, 24000, 30000, 36000, 42000,
		22000, 28000, 34000, 40000, 50000, 60000 };
	public const int Levels = 50;

	/// <summary>Upgrade to level j+1: coins below level 30, gold from there on.</summary>
	public static int UpgradeCost(int j) { return j < 30 ? 500 * (j + 1) : 20 + 5 * (j - 30); }
	public static int UpgradeChance(int j) { return Math.Max(10, 90 - 2 * j); }

	public static WeaponStats Gun(int i)
	{
		return new WeaponStats
		{
			name = GunNames[i], level = GunLevels[i], rentCount = i > 5 ? 3 : 0,
			damage = 20 + 3 * i, moveSpeed = 250 - 2 * i, fireRate = 10 - 0.3f * i, reloadTime = 1.5f + 0.05f * i,
			capacity = 30, maxCapacity = 90,
			upgradeDamage = Table(Levels, j => 2f + j * 0.5f), upgradeCost = Table(Levels, UpgradeCost), upgradeChance = Table(Levels, UpgradeChance),
			speedMoveSkill = i == 5, healthRegenerationSkill = i == 9, vampireHitSkill = i == 12, criticalStrikeChanceSkill = i == 12,
			zoomSkill = i >= 18, headHunterSkill = i == 19, armorRegenenerationSkill = i == 13, extraHeathKitSkill = i == 16,
		};
	}

	public static void Build()
	{
		Transform managers = Go("Managers", null).transform;
		SoundController sound = managers.gameObject.AddComponent<SoundController>();
		sound.audioSource = managers.gameObject.AddComponent<AudioSource>();
		managers.gameObject.AddComponent<CoinController>();
		managers.gameObject.AddComponent<StatisticManager>();
		managers.gameObject.AddComponent<UnityAds>().videoParaOdulleri = new[] { 200, 300, 500 };
		managers.gameObject.AddComponent<Purchaser>();
		managers.gameObject.AddComponent<FacebookManager>();
		managers.gameObject.AddComponent<IntegrationTimedRewards>();
		ObnozoDataBase db = managers.gameObject.AddComponent<ObnozoDataBase>();
		db.PHP_path = Environment.GetEnvironmentVariable("WEBDB_URL") ?? "http://127.0.0.1:8080/";
		Add<AdmobManager>("AdmobManager", null);

		Transform ui = Go("UI Root", null).transform;
		GameObject giris = Screen("Giris", ui, true);
		GameObject perde = Go("HangarPerde", ui, false);
		Armory(ui);
		Quests(ui, giris, perde);

		UI_Tutorial tutor = Add<UI_Tutorial>("Tutorial", ui);
		tutor.weaponUpgradeIdentificator = Gos("weaponUpgradeHint", 1, tutor.transform, false);
		tutor.rankPrizeIdentificator = Gos("rankPrizeHint", 1, tutor.transform, false);
		tutor.freeCoinIdentificator = Gos("freeCoinHint", 1, tutor.transform, false);
		tutor.singlePlayerIdentificator = Gos("singlePlayerHint", 1, tutor.transform, false);

		Transform videos = Go("FreeCoins", giris.transform).transform;
		TimedVideo next = null;
		for (int id = 2; id >= 0; id--)
		{
			TimedVideo video = Add<TimedVideo>("TimedVideo" + id, videos);
			video.id = id;
			video.sonrakiTimedVideo = next;
			next = video;
		}

		ObnozoLeaderboard board = Add<ObnozoLeaderboard>("Leaderboard", ui);
		board.playerInfos = Many<PlayerInfo>("Row", 10, board.transform);

		GiftFromDeveloper gift = Add<GiftFromDeveloper>("DevGift", ui);
		gift.devGiftEkrani = Go("devGiftEkrani", gift.transform, false);
		gift.devGiftButton = Go("devGiftButton", gift.transform, false);
		CheatControl cheat = Add<CheatControl>("Cheat", ui);
		cheat.cheaterEkrani = Go("cheaterEkrani", cheat.transform, false);
	}

	static void Armory(Transform ui)
	{
		SilahSecim s = Add<SilahSecim>("Armory", ui);
		Transform t = s.transform;
		s.weaopanStats = Table(GunNames.Length, Gun);
		s.armorStat = new WeaponStats { name = "Armor", upgradeDamage = Table(Levels, j => 10f), upgradeCost = Table(Levels, UpgradeCost), upgradeChance = new[] { 1 } };
		s.gunPrices = (int[])GunPrices.Clone();

		s.silahEkrani = Screen("silahEkrani", t, true);
		s.satisEkrani = Screen("satisEkrani", t, false);
		s.satisEkraniUpgrade = Screen("satisEkraniUpgrade", t, false);
		s.upgradeSuccessEkrani = Screen("upgradeSuccessEkrani", t, false);
		s.upgradeFailedEkrani = Screen("upgradeFailedEkrani", t, false);
		s.yetersizParaEkrani = Screen("yetersizParaEkrani", t, false);
		s.yetersizGoldEkrani = Screen("yetersizGoldEkrani", t, false);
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
		s.stars = Many<UIButton>("star", Levels, Go("stars", buttons).transform);
		s.starsUpgrade = Many<UIButton>("starUpgrade", Levels, Go("starsUpgrade", s.satisEkraniUpgrade.transform).transform);

		s.pistolTable = Go("pistolTable", t, false);
		s.smgTable = Go("smgTable", t, true);
		s.rifleTable = Go("rifleTable", t, false);
		s.shotgunTable = Go("shotgunTable", t, false);
		s.sniperTable = Go("sniperTable", t, false);
		s.armorTable = Go("armorTable", t, false);
		s.pistolToggles = Toggles("pistol", 5, 1, s.pistolTable.transform);
		s.smgToggles = Toggles("smg", 5, 2, s.smgTable.transform);
		s.rifleToggles = Toggles("rifle", 5, 3, s.rifleTable.transform);
		s.shotgunToggles = Toggles("shotgun", 3, 4, s.shotgunTable.transform);
		s.sniperToggles = Toggles("sniper", 3, 5, s.sniperTable.transform);
		s.gunLevelText = Many<UILabel>("gunLevelText", GunNames.Length, Go("gunLevels", t).transform);

		Transform models = Go("Models", t).transform;
		s.pistolModels = Go("pistolModels", models); s.pistols = Gos("pistol", 5, s.pistolModels.transform);
		s.smgModels = Go("smgModels", models); s.smgs = Gos("smg", 5, s.smgModels.transform);
		s.rifleModels = Go("rifleModels", models); s.rifles = Gos("rifle", 5, s.rifleModels.transform);
		s.shotgunModels = Go("shotgunModels", models); s.shotguns = Gos("shotgun", 3, s.shotgunModels.transform);
		s.sniperModels = Go("sniperModels", models); s.snipers = Gos("sniper", 3, s.sniperModels.transform);

		s.equippedTexts = Gos("equipped", GunNames.Length, Go("equippedTexts", t).transform, false);
		Transform inventory = Go("Inventory", t).transform;
		s.invertoryPistol = Gos("pistol", 5, inventory, false);
		s.invertoryPrimary = Gos("primary", GunNames.Length - 5, inventory, false);
	}

	static UIToggle[] Toggles(string name, int count, int group, Transform parent)
	{
		UIToggle[] toggles = Many<UIToggle>(name, count, parent);
		foreach (UIToggle toggle in toggles) toggle.group = group;
		return toggles;
	}

	static void Quests(Transform ui, GameObject giris, GameObject perde)
	{
		QuestManager q = Add<QuestManager>("Quests", ui);
		q.girisEkrani = giris;
		q.hangarPerde = perde;
		q.questEkrani = Screen("questEkrani", q.transform, false);
		q.bildirimGO = Go("bildirimGO", giris.transform, false);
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
	}
}
