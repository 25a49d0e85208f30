// The match's HUD as a map scene holds it: "GameManager/UI Root" with NGUI_Control (off until the
// scoreboard switches it on) and RewardSystem, the team tables of the scoreboard, and the
// managers the HUD calls. Arrays the HUD indexes are sized as it indexes them.
using System.Linq;
using UnityEngine;
using static Build;

/// <summary>
/// Builds the match HUD under the given GameManager transform, plus a "Managers" object at the
/// scene root that carries the sound, coin, ads, quest and other manager components.
/// MatchScenes.Build calls Build right after it creates GameManager. Arrays indexed by weapon take
/// their length from MenuScene.GunNames and their stats from MenuScene.Gun, so adding a gun there
/// resizes each of them here. Report arrays follow GameSettings.actionReportsLimit, and flag arrays
/// follow TableRows. GameObject arrays built through Gos start inactive, while the label and tween
/// arrays built through Many start active.
/// </summary>
public static class HudScene
{
	/// <summary>
	/// Rows per team table on the scoreboard. The FFA table gets twice this many, and each team's
	/// flag array gets one object per row.
	/// </summary>
	public const int TableRows = 5;
	/// <summary>
	/// Fourteen country names, Ulke0 to Ulke13. The ulkeInfo built at the end of Build pairs each
	/// one with the sprite name equal to its index, "0" to "13".
	/// </summary>
	public static readonly string[] Countries = Enumerable.Range(0, 14).Select(i => "Ulke" + i).ToArray();

	public static void Build(Transform gameManager)
	{
		// A null parent puts Managers at the scene root, outside GameManager and the UI tree.
		Transform managers = Go("Managers", null).transform;
		SoundController sound = managers.gameObject.AddComponent<SoundController>();
		sound.audioSource = managers.gameObject.AddComponent<AudioSource>();
		sound.music = Add<AudioSource>("music", managers);
		managers.gameObject.AddComponent<CoinController>();
		managers.gameObject.AddComponent<StatisticManager>();
		// Three videoParaOdulleri entries, the same values the menu scene gives its own UnityAds.
		managers.gameObject.AddComponent<UnityAds>().videoParaOdulleri = new[] { 200, 300, 500 };
		managers.gameObject.AddComponent<FacebookManager>();
		managers.gameObject.AddComponent<QuestController>();
		managers.gameObject.AddComponent<RankCounter>();
		managers.gameObject.AddComponent<YildizVeCoinController>().ozelOduller = new[] { 500 };
		managers.gameObject.AddComponent<BannerConnect>();
		managers.gameObject.AddComponent<GraphicManager>();
		managers.gameObject.AddComponent<MultiAndroidManager__Core>();

		Transform ui = Go("UI Root", gameManager).transform;
		NGUI_Control hud = ui.gameObject.AddComponent<NGUI_Control>();
		hud.enabled = false;
		hud.xpArtis = 20;
		ui.gameObject.AddComponent<RewardSystem>().enabled = false;
		Transform tdm = Go("TDM", ui).transform;
		Transform board = Go("Scoreboard", tdm).transform;
		Many<PlayerInfo>("Row", TableRows, Go("Tablo", Go("PolicePanel", board).transform).transform);
		Many<PlayerInfo>("Row", TableRows, Go("Tablo", Go("RebelPanel", board).transform).transform);
		Add<UILabel>("PoliceScore", Go("TeamA", board).transform);
		Add<UILabel>("RebelScore", Go("TeamB", board).transform);
		// All FFA players share one table of 2 × 5 = 10 rows, against 5 rows in each team panel.
		Many<PlayerInfo>("Row", 2 * TableRows, Go("Tablo", Go("FFAPanel", Go("FFA", ui).transform).transform).transform);
		Go("ScoreboardSystem", gameManager).AddComponent<Scoreboard>();

		Transform t = Go("HUD", ui).transform;
		// Maps hud to the HUD transform in Placeholders.ParentFor, the same registration MenuScene
		// makes for ConnectMenu, SilahSecim and QuestManager.
		Placeholders.ParentFor[hud] = t;
		hud.IndicatorTransform = Go("IndicatorTransform", t).transform;
		hud.vuranNGUI = Many<UILabel>("vuran", GameSettings.actionReportsLimit, t);
		hud.vurulanNGUI = Many<UILabel>("vurulan", GameSettings.actionReportsLimit, t);
		hud.reportBG = Gos("reportBG", GameSettings.actionReportsLimit, t, false);
		// With 21 names in GunNames, weapons is 21. The five kullanilanSilahNGUI arrays,
		// killCamGuns and weaopanStats get one entry per gun. The inventory, mainGuns and
		// gunsToggles arrays get weapons - 5 = 16 entries, and secondaryGuns gets the other 5,
		// matching the split PlayerBody makes.
		int weapons = MenuScene.GunNames.Length;
		hud.kullanilanSilahNGUI0 = Gos("silah0_", weapons, t, false);
		hud.kullanilanSilahNGUI1 = Gos("silah1_", weapons, t, false);
		hud.kullanilanSilahNGUI2 = Gos("silah2_", weapons, t, false);
		hud.kullanilanSilahNGUI3 = Gos("silah3_", weapons, t, false);
		hud.kullanilanSilahNGUI4 = Gos("silah4_", weapons, t, false);
		hud.strikeGO = Gos("strike", 3, t, false);
		hud.strikeLabel = Many<UILabel>("strikeLabel", 3, t);
		hud.chatMessages = Many<UILabel>("chat", 5, t);
		hud.hudTexts = Many<UILabel>("hudText", 5, t);
		// Each hudText label gets its own position, alpha and scale tween, so the three tween
		// arrays line up index by index with hudTexts.
		hud.hudTextTweenPos = hud.hudTexts.Select(l => l.gameObject.AddComponent<TweenPosition>()).ToArray();
		hud.hudTextTweenAlpha = hud.hudTexts.Select(l => l.gameObject.AddComponent<TweenAlpha>()).ToArray();
		hud.hudTextTweenScale = hud.hudTexts.Select(l => l.gameObject.AddComponent<TweenScale>()).ToArray();
		hud.coinTweens = Many<TweenScale>("coinTween", 3, t);
		hud.playerFlags_A = Gos("flagA", TableRows, t, false);
		hud.playerFlags_B = Gos("flagB", TableRows, t, false);
		// Table calls MenuScene.Gun once for each index 0 to weapons - 1, so the HUD gets its own
		// WeaponStats objects, separate from those the armory builds.
		hud.weaopanStats = Table(weapons, MenuScene.Gun);
		// The clone gives the HUD its own array, so writing to hud.gunNames leaves the shared
		// MenuScene.GunNames unchanged.
		hud.gunNames = (string[])MenuScene.GunNames.Clone();
		hud.killCamGuns = Gos("killCamGun", weapons, t, false);
		hud.gunsInventory = Gos("inventoryGun", weapons - 5, t, false);
		hud.gunsToggles = MenuScene.Toggles("inventoryToggle", weapons - 5, 15, t);
		hud.weaponIconsForRent = Gos("rentIcon", 12, t, false);
		hud.mainGuns = Gos("mainGun", weapons - 5, t, false);
		hud.secondaryGuns = Gos("secondaryGun", 5, t, false);
		hud.rankNames = Table(26, i => "Rank" + i);
		hud.rankStars = Gos("rankStar", 5, t, false);
		hud.rankStarsParticles = Gos("rankStarParticle", 5, t, false);
		hud.rankIconlari = Gos("rankIcon", 6, t, false);
		hud.sp_EarnedStars = Gos("earnedStar", 5, t, false);
		hud.singleStarParticles = Gos("starParticle", 3, t, false);
		hud.toDo = Gos("toDo", 3, t, false);
		hud.crosshairs = Many<UnityEngine.UI.Image>("crosshair", 4, t);
		hud.ulkeInfo = new UlkeInfo { name = (string[])Countries.Clone(), spriteName = Table(Countries.Length, i => "" + i) };
	}
}
