using UnityEngine;

/// <summary>
/// The guns the player takes into the match: the primary and secondary equipped in the armory.
/// </summary>
public class BuyMenu : MonoBehaviour {

	public int selectedPrimary;
	public int selectedSecondary;

	void Awake()
	{
		ResetWeapons();
	}

	public void ResetWeapons()
	{
		selectedPrimary = PlayerPrefs.GetInt("AnaSilah", 0);
		selectedSecondary = PlayerPrefs.GetInt("EquipSecondary", 0);
	}
}
