using UnityEngine;

/// <summary>
/// The player's coins and gold, kept in PlayerPrefs "TotalCoin" and "TotalGold".
/// </summary>
public class CoinController : MonoBehaviour {

	public static CoinController Static;

	void Awake()
	{
		Static = this;
	}

	public int GetCoin() { return PlayerPrefs.GetInt("TotalCoin", 0); }
	public int GetGold() { return PlayerPrefs.GetInt("TotalGold", 0); }

	public void AddCoin(int amount) { PlayerPrefs.SetInt("TotalCoin", GetCoin() + amount); }
	public void DecreaseCoin(int amount) { PlayerPrefs.SetInt("TotalCoin", GetCoin() - amount); }
	public void AddGold(int amount) { PlayerPrefs.SetInt("TotalGold", GetGold() + amount); }
	public void DecreaseGold(int amount) { PlayerPrefs.SetInt("TotalGold", GetGold() - amount); }

	// The server keeps the totals, so a load replaces what is stored here.
	public void LoadDataFromWeb(int coin) { PlayerPrefs.SetInt("TotalCoin", coin); }
	public void LoadDataFromWebGold(int gold) { PlayerPrefs.SetInt("TotalGold", gold); }
}
