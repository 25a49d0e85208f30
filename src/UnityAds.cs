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
}
