/*
 * Tests menu systems that keep their state in PlayerPrefs: timed reward videos with cooldowns, the
 * three quest slots, and tutorial hints. Each test starts the menu with StartMenu and acts through
 * Do commands. A later start of the game is modelled by FrameLoop.Reset followed by StartMenu, so
 * only what was saved carries over. Components such as UI_Tutorial are fetched again with Live
 * after such a restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : MenuTest
{
	[Fact]
	public void TimedVideosPayCoinsThenWaitTheirCooldownAndPassTheTurn()
	{
		StartMenu();
		Do("click ConnectMenu.FreeMoneyAC");
		// At the start only the first of the three videos can be watched.
		TimedVideo first = Live<TimedVideo>("TimedVideo0"), second = Live<TimedVideo>("TimedVideo1"), third = Live<TimedVideo>("TimedVideo2");
		Assert.True(first.videoButton.isEnabled);
		Assert.False(third.videoButton.isEnabled);
		Do("click TimedVideo0.WatchVideo", "wait 1");
		// The first video pays 200 coins. Its timer then reads just under or at 20 minutes,
		// because about a second passes before the read, and the turn passes to the second video.
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoin"));
		Assert.False(first.videoButton.isEnabled);
		Assert.Matches("^0:(19:5[0-9]|20:00)$", first.videoTimer.text);
		Assert.True(second.videoButton.isEnabled);
		Do("click TimedVideo1.WatchVideo", "wait 1");
		// The second video adds 300, bringing the total to 500, and starts its own cooldown.
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoin"));
		Assert.False(second.IsChestReady());
	}

	[Fact]
	public void TheCooldownIsKeptAcrossARestart()
	{
		StartMenu();
		Do("click ConnectMenu.FreeMoneyAC", "click TimedVideo0.WatchVideo");
		// The restart keeps only PlayerPrefs, so the first video must still be cooling down
		// afterwards.
		FrameLoop.Reset();
		StartMenu();
		Do("click ConnectMenu.FreeMoneyAC");
		Assert.False(Live<TimedVideo>("TimedVideo0").videoButton.isEnabled);
		Assert.False(Live<TimedVideo>("TimedVideo0").IsChestReady());
	}

	/// <summary>
	/// Reads the saved quest type of each of the three slots.
	/// </summary>
	static int[] Types() { return Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("QuestType" + i)).ToArray(); }

	[Fact]
	public void ThreeDifferentQuestsAreGivenWithGoalsFromTheirType()
	{
		// Five fresh starts with all prefs deleted, so that several random draws are checked.
		for (int run = 0; run < 5; run++)
		{
			FrameLoop.Reset();
			PlayerPrefs.DeleteAll();
			StartMenu();
			int[] types = Types();
			Assert.Equal(3, types.Distinct().Count());
			for (int slot = 0; slot < 3; slot++)
			{
				QuestObject quest = Live<QuestManager>().questObjeleri[types[slot]];
				// The goal list is picked by quest type in the order kill, killDouble, killTriple,
				// win, headshot, damage; type 3, for example, takes quest.win.
				int[] goals = new[] { quest.kill, quest.killDouble, quest.killTriple, quest.win, quest.headshot, quest.damage }[types[slot]];
				Assert.Contains(PlayerPrefs.GetInt("QuestGoal" + slot), goals);
				Assert.Equal(1, PlayerPrefs.GetInt("Qactive" + slot));
			}
		}
	}

	[Fact]
	public void ACompletedQuestOpensTheScreenAndItsRewardPaysGold()
	{
		StartMenu();
		string[] counters = { "Kill", "killDouble_Count", "killTriple_Count", "win_Count", "headshot_Count", "damage_Count" };
		int type = PlayerPrefs.GetInt("QuestType0"), goal = PlayerPrefs.GetInt("QuestGoal0");
		// The expected gold is the goal times the rate saved as QuestGoal0odul, cut to an int.
		// Setting the type's counter to the goal makes the next start count the quest as done.
		int reward = (int)(goal * PlayerPrefs.GetFloat("QuestGoal0odul"));
		PlayerPrefs.SetInt(counters[type], goal);
		// The other two slots' types are kept, so the new quest given after claiming can be
		// checked to differ from them.
		int[] others = { PlayerPrefs.GetInt("QuestType1"), PlayerPrefs.GetInt("QuestType2") };

		FrameLoop.Reset();          // the next start of the game
		StartMenu();
		QuestManager q = Live<QuestManager>();
		// A finished quest opens the quest screen over the entry screen, shows slot 0's claim
		// button, and sets the notice text.
		Assert.True(Shown(q.questEkrani) && !Shown(q.girisEkrani));
		Assert.True(Shown(q.getButton0));
		Assert.Equal("1 奖励", q.bildirimText.text);

		Do("click QuestManager.GetReward0");
		Assert.Equal(reward, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("Qactive0"));
		// Claiming pays the gold, reactivates slot 0 with a type unlike the other two slots'
		// types, and hides the notice.
		Assert.DoesNotContain(PlayerPrefs.GetInt("QuestType0"), others);
		Assert.False(Shown(q.bildirimGO));
	}

	[Fact]
	public void TheQuestScreenOpensAndCloses()
	{
		StartMenu();
		QuestManager q = Live<QuestManager>();
		Do("click QuestManager.QuestEkraniAc");
		Assert.True(Shown(q.questEkrani) && Shown(q.hangarPerde) && !Shown(q.girisEkrani));
		Do("click QuestManager.QuestEkraniKapa");
		Assert.True(!Shown(q.questEkrani) && !Shown(q.hangarPerde) && Shown(q.girisEkrani));
	}

	[Fact]
	public void TheRankPrizeHintShowsInItsTurnOnceRankStarsPassFifty()
	{
		// The weapon hint is already marked done, so the rank prize hint can come next, but it
		// still waits for the rank.
		PlayerPrefs.SetInt("weaponTutor", 1);
		StartMenu();
		Assert.False(Shown(Live<UI_Tutorial>().rankPrizeIdentificator[0]));
		// The raised rank is saved before the next start, and only after that start does the hint
		// appear.
		PlayerPrefs.SetInt("RankType", 6);
		PlayerPrefs.SetInt("RankStar", 2);
		FrameLoop.Reset();          // the next start of the game
		StartMenu();
		Assert.True(Shown(Live<UI_Tutorial>().rankPrizeIdentificator[0]));
	}

	[Fact]
	public void TutorialHintsShowOneAtATimeInOrderAndStayDone()
	{
		// 600 coins and one win make the weapon-upgrade hint show first while the free-coin hint
		// waits.
		PlayerPrefs.SetInt("TotalCoin", 600);
		PlayerPrefs.SetInt("Win_Stat", 1);
		StartMenu();
		UI_Tutorial tutor = Live<UI_Tutorial>();
		Assert.True(Shown(tutor.weaponUpgradeIdentificator[0]));
		Assert.False(Shown(tutor.freeCoinIdentificator[0]));

		// Following the upgrade path to its end hides the hint and saves weaponTutor as 1.
		Do("click ConnectMenu.SilahSecimEkraninaGit", "click SilahSecim.Mac10", "click SilahSecim.UpgradeEkraniAc", "click SilahSecim.Upgrade", "wait 2");
		Assert.False(Shown(tutor.weaponUpgradeIdentificator[0]));
		Assert.Equal(1, PlayerPrefs.GetInt("weaponTutor"));

		FrameLoop.Reset();
		StartMenu();
		tutor = Live<UI_Tutorial>();
		// On the next start the finished hint stays hidden and the free-coin hint now shows;
		// watching a video finishes it in turn.
		Assert.False(Shown(tutor.weaponUpgradeIdentificator[0]));
		Assert.True(Shown(tutor.freeCoinIdentificator[0]));
		Do("click ConnectMenu.FreeMoneyAC", "click TimedVideo0.WatchVideo");
		Assert.False(Shown(tutor.freeCoinIdentificator[0]));
		Assert.Equal(1, PlayerPrefs.GetInt("freeCoinTutor"));
	}
}
