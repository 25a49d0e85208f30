using UnityEngine;

/// <summary>
/// The match side of the quests: the three quests QuestManager assigned, with their goals and
/// the progress counted so far, read from PlayerPrefs.
/// </summary>
public class QuestController : MonoBehaviour {

	public static QuestController instance;

	// The progress counter of each quest type, in QuestManager's type order.
	static readonly string[] counterKeys = { "Kill", "killDouble_Count", "killTriple_Count", "win_Count", "headshot_Count", "damage_Count" };

	public int goalInt0, goalInt1, goalInt2;
	public int currentInt0, currentInt1, currentInt2;

	void Awake()
	{
		instance = this;
	}

	public void QuestVeriReset()
	{
		goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
		goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
		goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
		currentInt0 = PlayerPrefs.GetInt(counterKeys[PlayerPrefs.GetInt("QuestType0", 0)], 0);
		currentInt1 = PlayerPrefs.GetInt(counterKeys[PlayerPrefs.GetInt("QuestType1", 0)], 0);
		currentInt2 = PlayerPrefs.GetInt(counterKeys[PlayerPrefs.GetInt("QuestType2", 0)], 0);
	}
}
