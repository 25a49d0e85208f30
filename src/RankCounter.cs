using UnityEngine;

/// <summary>
/// The ranked-play progress: the rank reached and its stars make the rank prize.
/// </summary>
public class RankCounter : MonoBehaviour {

	public static int rankPrize;
	public static RankCounter instance;

	void Awake()
	{
		instance = this;
		RankLevelHesapla();
	}

	public void RankLevelHesapla()
	{
		rankPrize = PlayerPrefs.GetInt("RankType", 0) * 10 + PlayerPrefs.GetInt("RankStar", 0);
	}
}
