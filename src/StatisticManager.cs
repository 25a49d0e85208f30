/*
 * Reads and writes the player's career counters straight from PlayerPrefs, one Get/Set pair per
 * fixed "*_Stat" key, with nothing cached, so a Get always sees the latest Set. A counter that was
 * never saved reads as 0. Setters overwrite the stored value, so a caller adds a kill by storing
 * GetKillCount() + 1. Start copies the saved player name into both labels.
 */
using UnityEngine;

/// <summary>
/// The player's career statistics, kept in PlayerPrefs under "*_Stat" keys.
/// </summary>
public class StatisticManager : MonoBehaviour {

	public static StatisticManager Static;

	public UILabel playerNameUI;
	public UILabel playerNameUIStats;

	void Awake()
	{
		Static = this;
	}

	void Start()
	{
		// An unsaved name shows as an empty string on both labels.
		playerNameUI.text = playerNameUIStats.text = PlayerPrefs.GetString("PlayerName", "");
	}

	public int GetKillCount() { return PlayerPrefs.GetInt("Kill_Stat", 0); }
	/// <summary>
	/// Writes stay in memory until PlayerPrefs saves, which Unity does on quit.
	/// </summary>
	public void SetKillCount(int value) { PlayerPrefs.SetInt("Kill_Stat", value); }
	public int GetDeathCount() { return PlayerPrefs.GetInt("Death_Stat", 0); }
	public void SetDeathCount(int value) { PlayerPrefs.SetInt("Death_Stat", value); }
	public int GetDoubleKillStat() { return PlayerPrefs.GetInt("DoubleKill_Stat", 0); }
	public void SetDoubleKillStat(int value) { PlayerPrefs.SetInt("DoubleKill_Stat", value); }
	public int GetTripleKill_Stat() { return PlayerPrefs.GetInt("TripleKill_Stat", 0); }
	public void SetTripleKill_Stat(int value) { PlayerPrefs.SetInt("TripleKill_Stat", value); }
	public int GetQuadroKill_Stat() { return PlayerPrefs.GetInt("QuadroKill_Stat", 0); }
	public void SetQuadroKill_Stat(int value) { PlayerPrefs.SetInt("QuadroKill_Stat", value); }
	public int GetPentaKill_Stat() { return PlayerPrefs.GetInt("PentaKill_Stat", 0); }
	public void SetPentaKill_Stat(int value) { PlayerPrefs.SetInt("PentaKill_Stat", value); }
	public int GetHeadShots_Stat() { return PlayerPrefs.GetInt("HeadShots_Stat", 0); }
	public void SetHeadShots_Stat(int value) { PlayerPrefs.SetInt("HeadShots_Stat", value); }
	public int GetWin_Stat() { return PlayerPrefs.GetInt("Win_Stat", 0); }
	public void SetWin_Stat(int value) { PlayerPrefs.SetInt("Win_Stat", value); }
	public int GetLose_Stat() { return PlayerPrefs.GetInt("Lose_Stat", 0); }
	public void SetLose_Stat(int value) { PlayerPrefs.SetInt("Lose_Stat", value); }
	public int GetDraw_Stat() { return PlayerPrefs.GetInt("Draw_Stat", 0); }
	public void SetDraw_Stat(int value) { PlayerPrefs.SetInt("Draw_Stat", value); }
}
