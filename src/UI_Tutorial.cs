/*
 * Shows at most one tutorial hint group at a time, checking them in a fixed order one second after
 * startup. Each check reads a done flag from PlayerPrefs together with a game condition, then
 * activates or deactivates its marker objects. The Completed methods set the flag and re-run only
 * their own check.
 */
using UnityEngine;
using System.Collections;

public class UI_Tutorial : MonoBehaviour
{
	public bool resetUItutor;
	/// <summary>
	/// Set in Awake, so other components, such as TimedVideo calling FreeCoinTutorCompleted, reach
	/// the most recently woken instance.
	/// </summary>
	public static UI_Tutorial Static;
	public GameObject[] weaponUpgradeIdentificator;
	bool weaponTutor;
	public GameObject[] freeCoinIdentificator;
	bool freeCoinTutor;
	public GameObject[] rankPrizeIdentificator;
	bool rankPrizeTutor;
	public GameObject[] singlePlayerIdentificator;
	bool singleplayerTutor;
	int playedGameCount;

	void Awake()
	{
		Static = this;
	}
	IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		// Clearing the four flags happens after the one-second delay and before any check, so
		// every hint becomes eligible again.
		if (resetUItutor)
		{
			PlayerPrefs.SetInt("weaponTutor", 0);
			PlayerPrefs.SetInt("rankPrizeTutor", 0);
			PlayerPrefs.SetInt("freeCoinTutor", 0);
			PlayerPrefs.SetInt("singleTutor", 0);
		}

		CheckWithOrder();
	}
	/// <summary>
	/// Stops at the first check that returns true, so later groups are not evaluated and keep
	/// whatever active state they already had. The single-player check always returns false.
	/// </summary>
	void CheckWithOrder()
	{
		if (CheckUpgradeTutor())
			return;
		else if (CheckRankPrizeTutor())
			return;
		else if (CheckFreeCoinTutor())
			return;
		else if (CheckSinglePlayerTutor())
			return;
	}

	bool CheckUpgradeTutor()
	{
		weaponTutor = PlayerPrefs.GetInt("weaponTutor", 0) == 1 ? true : false;
		// Reads the level stored under the key "SilahSeviye5". The hint shows while that level is
		// below 10 and the flag is unset.
		int currentWeaponLvl = PlayerPrefs.GetInt("SilahSeviye" + 5, 0);
		if (weaponTutor == false && currentWeaponLvl < 10)
		{
			for (int i = 0; i < weaponUpgradeIdentificator.Length; i++)
			{
				weaponUpgradeIdentificator[i].SetActive(true);
				Debug.Log("CheckUpgradeTutor  +");
			}
			return true;
		}
		else
		{
			for (int i = 0; i < weaponUpgradeIdentificator.Length; i++)
			{
				weaponUpgradeIdentificator[i].SetActive(false);
				Debug.Log("CheckUpgradeTutor  -");
			}
			return false;
		}
	}
	public void UpgradeTutorCompleted()
	{
		PlayerPrefs.SetInt("weaponTutor", 1);
		CheckUpgradeTutor();
	}

	bool CheckRankPrizeTutor()
	{

		rankPrizeTutor = PlayerPrefs.GetInt("rankPrizeTutor", 0) == 1 ? true : false;
		// Shown only while RankCounter.rankPrize is above 50, so a value of exactly 50 hides the
		// markers.
		if (rankPrizeTutor == false && RankCounter.rankPrize > 50)
		{
			Debug.Log("CheckRankPrizeTutor  +");
			for (int i = 0; i < rankPrizeIdentificator.Length; i++)
			{
				rankPrizeIdentificator[i].SetActive(true);
			}
			return true;
		}
		else
		{
			Debug.Log("CheckRankPrizeTutor  -");
			for (int i = 0; i < rankPrizeIdentificator.Length; i++)
			{
				rankPrizeIdentificator[i].SetActive(false);
			}

			return false;
		}
	}
	public void RankPrizeTutorCompleted()
	{
		PlayerPrefs.SetInt("rankPrizeTutor", 1);
		CheckRankPrizeTutor();
	}

	bool CheckFreeCoinTutor()
	{
		freeCoinTutor = PlayerPrefs.GetInt("freeCoinTutor", 0) == 1 ? true : false;
		// Counts games as wins plus losses plus draws. The hint needs at least one finished game
		// and UnityAds reporting that it is ready to show.
		playedGameCount = PlayerPrefs.GetInt("Win_Stat", 0) + PlayerPrefs.GetInt("Lose_Stat", 0) + PlayerPrefs.GetInt("Draw_Stat", 0);
		if (freeCoinTutor == false && playedGameCount > 0 && UnityAds.Static.gostermeyeHazir)
		{
			Debug.Log("CheckFreeCoinTutor  +");

			for (int i = 0; i < freeCoinIdentificator.Length; i++)
			{
				freeCoinIdentificator[i].SetActive(true);
			}
			return true;
		}
		else
		{
			Debug.Log("CheckFreeCoinTutor  -");

			for (int i = 0; i < freeCoinIdentificator.Length; i++)
			{
				freeCoinIdentificator[i].SetActive(false);
			}

			return false;
		}
	}
	/// <summary>
	/// After the flag is set, the re-check takes the else branch and hides the free-coin markers.
	/// </summary>
	public void FreeCoinTutorCompleted()
	{
		PlayerPrefs.SetInt("freeCoinTutor", 1);
		CheckFreeCoinTutor();
	}

	bool CheckSinglePlayerTutor()
	{
		return false;
	}
	public void SinglePlayerTutorCompleted()
	{
	}
}
