using UnityEngine;

/// <summary>
/// The match side of the quests: the three quests QuestManager assigned, their titles and goals,
/// and the progress counted so far in the quest counters.
/// </summary>
public class QuestController : MonoBehaviour {

	public static QuestController instance;

	// QuestManager's quest types, in its order: the progress counter and the title of each.
	static readonly string[] counterKeys = { "Kill", "killDouble_Count", "killTriple_Count", "win_Count", "headshot_Count", "damage_Count" };
	static readonly string[] titles = { "消灭 {0} 敌人 !", "{0} 双杀！", " {0} 三杀！", " {0} 场胜利！", " {0} 爆头！", "用任意武器造成{0} 伤害" };

	public int goalInt0, goalInt1, goalInt2;
	public string questTitle_0, questTitle_1, questTitle_2;

	public int currentInt0 { get { return Progress(0); } }
	public int currentInt1 { get { return Progress(1); } }
	public int currentInt2 { get { return Progress(2); } }

	void Awake()
	{
		instance = this;
	}

	static int Progress(int slot)
	{
		return PlayerPrefs.GetInt(counterKeys[PlayerPrefs.GetInt("QuestType" + slot, 0)], 0);
	}

	public void QuestVeriReset()
	{
		goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
		goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
		goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
	}

	public void QuestTypeReset()
	{
		QuestVeriReset();
		questTitle_0 = string.Format(titles[PlayerPrefs.GetInt("QuestType0", 0)], goalInt0);
		questTitle_1 = string.Format(titles[PlayerPrefs.GetInt("QuestType1", 0)], goalInt1);
		questTitle_2 = string.Format(titles[PlayerPrefs.GetInt("QuestType2", 0)], goalInt2);
	}

	/// <summary>A won match counts for the win quests.</summary>
	public void WinEkle(int mapIndex)
	{
		PlayerPrefs.SetInt("win_Count", PlayerPrefs.GetInt("win_Count", 0) + 1);
	}
}
