/*
 * Shows the developer-gift panel with the amount that ObnozoDataBase.CheckDevGift stored, and on
 * claim asks ObnozoDataBase to redeem it, hiding the panel and button before the server answers.
 */
using UnityEngine;

public class GiftFromDeveloper : MonoBehaviour {

	public static GiftFromDeveloper Static;

	public GameObject devGiftEkrani;
	public GameObject devGiftButton;
	public UILabel giftAmountLabel;

	public int giftAmount;


	void Awake () 
	{
		Static = this;
	}
	
	public void OpenDevGift()
	{
		giftAmountLabel.text = string.Empty + giftAmount;
		devGiftEkrani.SetActive (true);
		SoundController.Static.PlayClickSound();

	}

	public void GetDevGift()
	{
		ObnozoDataBase.Static.StartGiveGift (giftAmount);
		devGiftEkrani.SetActive (false);
		devGiftButton.SetActive (false);
		SoundController.Static.PlayClickSound();
	}

	
}
