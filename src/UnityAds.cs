using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The rewarded videos. A video that plays to its end pays what the caller asked it for.
/// </summary>
public class UnityAds : MonoBehaviour {

	public static UnityAds Static;

	public string gameId = "";
	public string placementId = "rewardedVideo";
	public bool testMode;
	// Coins paid by a money video, by the id of the button that asked for it.
	public int[] videoParaOdulleri;

	public bool gostermeyeHazir;

	void Awake()
	{
		Static = this;
	}

	void Start()
	{
		Advertisement.Initialize(gameId, testMode);
	}

	void Update()
	{
		gostermeyeHazir = Advertisement.IsReady(placementId);
	}

	void VideoGoster(Action odul)
	{
		if (!Advertisement.IsReady(placementId))
			return;
		Advertisement.Show(placementId, new ShowOptions { resultCallback = sonuc => { if (sonuc == ShowResult.Finished) odul(); } });
	}

	public void VideoReklamiGosterMoney(int id)
	{
		VideoGoster(() =>
		{
			CoinController.Static.AddCoin(videoParaOdulleri[id]);
			SoundController.Static.PlayRegisterCash();
			SilahSecim.Static.SpinUpdate();
		});
	}

	public void VideoReklami_Rent() { VideoGoster(SilahSecim.Static.Rent); }
	public void VideoReklami_Chance() { VideoGoster(SilahSecim.Static.IncreaseChance); }
	public void VideoReklami_Chance_1() { VideoGoster(SilahSecim.Static.IncreaseChance_1); }

	// The match's videos, each paid back through the HUD (the non-skippable one pays nothing).
	public void VideoReklami_MoneyBag() { VideoGoster(NGUI_Control.Static.MoneyBagVideoIzlendi); }
	public void VideoReklami_HealthKit() { VideoGoster(NGUI_Control.Static.HealthVideoIzlendi); }
	public void VideoReklami_Checkpoint() { VideoGoster(NGUI_Control.Static.ApplyCheckpoint_UnityAds); }
	public void VideoReklami_RentInGame() { VideoGoster(NGUI_Control.Static.GiveWeapon); }
	public void VideoGetDouble() { VideoGoster(NGUI_Control.Static.DoubleOdulVer); }
	public void VideoReklami_NonSkip() { VideoGoster(() => { }); }
}
