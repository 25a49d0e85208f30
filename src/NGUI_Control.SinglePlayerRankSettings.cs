/*
 * Runs the in-match NGUI screens around a single-player level, the after-match reward table and
 * the pause settings. Most state is kept in PlayerPrefs: coins ("TotalCoin"), XP and level
 * ("PlayerXP", "PlayerLVL", "ToplananEXP"), rank ("RankType", "RankStar", "RankLevel"), settings
 * and tutorial completion. Ad flows come in pairs: an *Izle or Get* method starts a video, and a
 * matching callback (*Izlendi, ApplyCheckpoint_UnityAds, DoubleOdulVer) grants the reward. Several
 * coroutines chain into each other, such as the tutorial steps, the rank animations and the finish
 * screen. Others are stored in Coroutine handles so that the spawn and replay flows can stop them
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using I2.Loc;
using Photon;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public partial class NGUI_Control : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Compared with the GameObject names in mainGuns by Gun_SetCustomProperties;
	/// secondaryWeaponSingle is compared with secondaryGuns in the same way.
	/// </summary>
	public string mainWeaponSingle;
	public string secondaryWeaponSingle;
	public GameObject[] mainGuns;
	public GameObject[] secondaryGuns;
	/// <summary>
	/// Filled by Gun_SetCustomProperties on both this instance and NGUI_Control.Static, together
	/// with the two *GunDataSingle objects.
	/// </summary>
	public string secondaryWeaponStringSingle;
	public GameObject mainGunDataSingle;
	public GameObject secondaryGunDataSingle;

	/// <summary>
	/// Seconds the animated XP bar takes to go from its start value to its end value, because
	/// progress = timer / lerpTime, clamped to 1.
	/// </summary>
	public float lerpTime = 1f;
	/// <summary>
	/// Working values of StartLevelBarSingle. They are kept as fields so each tick continues from
	/// the last one.
	/// </summary>
	float progress;
	float currentXP;
	float barValue;

	public UISlider closeNativeEkranSayacSlider;
	/// <summary>
	/// Starts at 6 seconds and is counted down by NativeSlider. The slider shows the remaining
	/// fraction, so 3 seconds left gives 0.5.
	/// </summary>
	float closeNativeEkranSayac = 6f;

	/// <summary>
	/// Drained by EnergyBarUpdate as energyBarSayac / 2, so a full bar is 2 seconds.
	/// </summary>
	public UISlider energySlider;

	public GameObject hittingObject;

	public GameObject moveTutor;
	public GameObject rotateTutor;
	/// <summary>
	/// tutor is set by FireTutorBaslat and cleared by TutorEnd. silahDegistirildi and healthTaken
	/// let the weapon-change and health steps skip their prompts.
	/// </summary>
	bool tutor;
	bool silahDegistirildi;
	bool healthTaken;

	/// <summary>
	/// Shown for 2.5 seconds by GorevTamamSayac while gorevSlider drains.
	/// </summary>
	public GameObject gorevTamamOdulBar;
	public UISlider gorevSlider;

	public GameObject sp_FinishScreen;
	public UILabel sp_FinishKill;
	public UILabel sp_FinishKillText;
	public UILabel sp_FinishWavesText;
	public GameObject[] sp_EarnedStars;
	/// <summary>
	/// Guard that lets SingleFinish build the finish screen only once, even if it is started more
	/// than once.
	/// </summary>
	bool levelHazirlandi;
	/// <summary>
	/// Kill count of the level. SingleFinish turns it into star counts and shows it as the kill and
	/// score text.
	/// </summary>
	public int sp_DeadPlayerCount;
	/// <summary>
	/// starSayiNormal is kills divided by levelID and sets starEfect. starSayi comes from the raw
	/// kill count and sets how many stars are shown.
	/// </summary>
	int starSayiNormal;
	int starEfect;
	int starSayi;

	/// <summary>
	/// Coin popup used for in-match rewards. coinTweens is indexed 0 to 2 by TweenAc.
	/// </summary>
	public GameObject coinKumbara;
	public TweenScale[] coinTweens;
	public UILabel preToplamCoinInGameText;
	public UILabel targetToplamCoinInGameText;
	public GameObject toplamRewardCoin;
	/// <summary>
	/// The coin total before and after an in-match reward. Both are shown on the popup by
	/// OdulVerInGame.
	/// </summary>
	int preToplamCoinInGame;
	int targetToplamCoinInGame;

	/// <summary>
	/// Starts the money-bag rewarded video and hides its button so it can't be pressed again while
	/// the video plays. MoneyBagVideoIzlendi is the completion callback.
	/// </summary>
	public void MoneyBagVideoIzle()
	{
		UnityAds.Static.VideoReklami_MoneyBag();
		this.moneyBagVideoButton.SetActive(false);
	}

	/// <summary>
	/// Grants 200 coins through the in-match reward popup and hides the money-bag prop from the
	/// probs pool.
	/// </summary>
	public void MoneyBagVideoIzlendi()
	{
		SoundController.Static.PlayRegisterCash();
		this.moneyBagVideoButton.SetActive(false);
		this.OdulVerOyunIci(200);
		ProbsPoolManager.Instance.moneyBags.SetActive(false);
	}

	/// <summary>
	/// Starts the health-kit rewarded video. HealthVideoIzlendi grants the health through CanVer.
	/// </summary>
	public void HealthVideoIzle()
	{
		UnityAds.Static.VideoReklami_HealthKit();
		this.healthKitButton.SetActive(false);
	}

	public void HealthVideoIzlendi()
	{
		this.healthKitButton.SetActive(false);
		this.CanVer();
		ProbsPoolManager.Instance.healthKit.SetActive(false);
	}

	/// <summary>
	/// Opens the checkpoint dialog and stores ID for whichever save path the player picks. The
	/// video option is clickable only when an ad is ready to show.
	/// </summary>
	public void CheckpointAnswer(int ID)
	{
		this.checkpointAnswer.SetActive(true);
		this.checkpointID = ID;
		if (UnityAds.Static.gostermeyeHazir)
		{
			this.checkpointWithVideo.GetComponent<UIButton>().isEnabled = true;
		}
		else
		{
			this.checkpointWithVideo.GetComponent<UIButton>().isEnabled = false;
		}
	}

	public void CheckpointAnswerClose()
	{
		this.checkpointAnswer.SetActive(false);
		SoundController.Static.PlayClickSound();
	}

	/// <summary>
	/// Costs 1000 coins; "&gt; 999" is the same as at least 1000. The total is read fresh from
	/// PlayerPrefs, so 1500 becomes 500 and is saved before the checkpoint is applied.
	/// </summary>
	public void SaveCheckpointWithMoney()
	{
		this.toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
		if (this.toplamCoin > 999)
		{
			this.toplamCoin -= 1000;
			this.toplamCoinText.text = string.Empty + this.toplamCoin;
			PlayerPrefs.SetInt("TotalCoin", this.toplamCoin);
			SoundController.Static.PlayClickSound();
			CheckpointManager.Instance.ApplyNewCheckPoint(this.checkpointID);
			this.CheckpointAnswerClose();
		}
		else
		{
			SoundController.Static.PlayNegative();
		}
	}

	/// <summary>
	/// The dialog closes at once. The checkpoint is applied only when ApplyCheckpoint_UnityAds runs
	/// after the video, using the checkpointID stored by CheckpointAnswer.
	/// </summary>
	public void SaveCheckpointWithVideo()
	{
		SoundController.Static.PlayClickSound();
		UnityAds.Static.VideoReklami_Checkpoint();
		this.CheckpointAnswerClose();
	}

	public void ApplyCheckpoint_UnityAds()
	{
		CheckpointManager.Instance.ApplyNewCheckPoint(this.checkpointID);
		this.CheckpointAnswerClose();
	}

	/// <summary>
	/// getWeaponID is updated only when the button is shown. Hiding the button keeps the last ID,
	/// which GetWeapon passes to the player's weapons.
	/// </summary>
	public void GetWeaponButton(bool show, int ID)
	{
		if (show)
		{
			this.getWeaponButton.SetActive(true);
			this.getWeaponID = ID;
		}
		else
		{
			this.getWeaponButton.SetActive(false);
		}
	}

	public void GetWeapon()
	{
		SoundController.Static.PlayClickSound();
		this.rc.ourPlayer.playerWeapons.GetWeaponOnTheFloor(this.getWeaponID);
	}

	/// <summary>
	/// Switches from the pause/TDM panel to the in-game HUD and canvas.
	/// </summary>
	public void SinglePlayer_Start()
	{
		SoundController.Static.PlayClickSound();
		this.PanelTDM.SetActive(false);
		this.inGamePanel.SetActive(true);
		this.canvasObje.SetActive(true);
	}

	/// <summary>
	/// Reads rank and stars from PlayerPrefs and maps rankType to an icon tier and the stars that
	/// rank needs: 0–2 → 3 stars, icon 0; 3–6 → 4, icon 1; 7–10 → 4, icon 2; 11–15 → 5, icon 3;
	/// 16–20 → 5, icon 4; 21–25 → 5, icon 5. For example, rankType 8 gives 4 outlines and icon 2. A
	/// rankType of 26 or more matches no branch, so the text stays empty and istenenRankStar keeps
	/// its earlier value.
	/// </summary>
	private void StartRankSystem(bool degis, bool starEkle)
	{
		this.rankUP.SetActive(false);
		this.rankDOWN.SetActive(false);
		this.rankGO.SetActive(true);
		this.rankText.text = string.Empty;
		this.rankType = PlayerPrefs.GetInt("RankType", 0);
		this.rankStar = PlayerPrefs.GetInt("RankStar", 0);
		if (this.rankType < 3)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 3;
			this.RankIconUpdate(0);
		}
		else if (this.rankType < 7)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 4;
			this.RankIconUpdate(1);
		}
		else if (this.rankType < 11)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 4;
			this.RankIconUpdate(2);
		}
		else if (this.rankType < 16)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 5;
			this.RankIconUpdate(3);
		}
		else if (this.rankType < 21)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 5;
			this.RankIconUpdate(4);
		}
		else if (this.rankType < 26)
		{
			this.rankText.text = string.Empty + this.rankNames[this.rankType];
			this.istenenRankStar = 5;
			this.RankIconUpdate(5);
		}
		// rankStars and rankStarsParticles need at least five entries. Outlines show the stars
		// needed, and particles show the stars already earned.
		for (int i = 0; i < 5; i++)
		{
			this.rankStars[i].SetActive(false);
			this.rankStarsParticles[i].SetActive(false);
		}
		for (int j = 0; j < this.istenenRankStar; j++)
		{
			this.rankStars[j].SetActive(true);
		}
		for (int k = 0; k < this.rankStar; k++)
		{
			this.rankStarsParticles[k].SetActive(true);
		}
		// degis chooses whether to animate; starEkle chooses up or down. With degis false, the
		// current rank is only displayed.
		if (degis && starEkle)
		{
			base.StartCoroutine(this.RankYukselt());
		}
		else if (degis && !starEkle)
		{
			base.StartCoroutine(this.RankDusur());
		}
		// Re-lays out the grid so only the active star slots are spaced.
		this.rankGrid.Reposition();
	}

	/// <summary>
	/// Resets the tween before enabling it so the arrow replays from its start position every time.
	/// </summary>
	private void RankUpRun()
	{
		this.rankUP.SetActive(true);
		this.rankUP.GetComponent<TweenPosition>().ResetToBeginning();
		this.rankUP.GetComponent<TweenPosition>().enabled = true;
	}

	private void RankDownRun()
	{
		this.rankDOWN.SetActive(true);
		this.rankDOWN.GetComponent<TweenPosition>().ResetToBeginning();
		this.rankDOWN.GetComponent<TweenPosition>().enabled = true;
	}

	/// <summary>
	/// The for(;;) body runs once and then breaks. It shrinks the rank badge for 0.3 s, rebuilds
	/// the outlines, plays the up arrow, grows the badge back and relights the particles one at a
	/// time. Because the loop runs while starcount &lt;= rankStar, it lights rankStar + 1
	/// particles: with rankStar 2 it lights indices 0, 1 and 2, one more than the saved count.
	/// </summary>
	private IEnumerator RankYukselt()
	{
		for (;;)
		{
			this.rankGO.GetComponent<TweenScale>().duration = 0.3f;
			this.rankGO.GetComponent<TweenScale>().tweenFactor = 0f;
			yield return new WaitForSeconds(0.3f);
			for (int i = 0; i < 5; i++)
			{
				this.rankStars[i].SetActive(false);
			}
			for (int j = 0; j < this.istenenRankStar; j++)
			{
				this.rankStars[j].SetActive(true);
			}
			yield return new WaitForSeconds(0.1f);
			this.RankUpRun();
			yield return new WaitForSeconds(1f);
			this.rankGO.GetComponent<TweenScale>().duration = 0.2f;
			this.rankGO.GetComponent<TweenScale>().tweenFactor = 1f;
			for (int k = 0; k < 5; k++)
			{
				this.rankStarsParticles[k].SetActive(false);
			}
			yield return new WaitForSeconds(0.2f);
			int starcount = 0;
			while (starcount <= this.rankStar)
			{
				this.rankStarsParticles[starcount].SetActive(true);
				yield return new WaitForSeconds(0.05f);
				starcount++;
			}
			// The gained star then flies in and is saved.
			base.StartCoroutine(this.UpgradeRank());
			break;
		}
		yield break;
	}

	/// <summary>
	/// Runs once like RankYukselt: it shrinks the badge, shows the stars still saved, plays the
	/// down arrow and grows the badge back.
	/// </summary>
	private IEnumerator RankDusur()
	{
		for (;;)
		{
			this.rankGO.GetComponent<TweenScale>().duration = 0.3f;
			this.rankGO.GetComponent<TweenScale>().tweenFactor = 0f;
			yield return new WaitForSeconds(0.3f);
			for (int i = 0; i < 5; i++)
			{
				this.rankStarsParticles[i].SetActive(false);
			}
			for (int j = 0; j < this.rankStar; j++)
			{
				this.rankStarsParticles[j].SetActive(true);
			}
			yield return new WaitForSeconds(0.1f);
			this.RankDownRun();
			yield return new WaitForSeconds(0.2f);
			this.rankGO.GetComponent<TweenScale>().duration = 0.2f;
			this.rankGO.GetComponent<TweenScale>().tweenFactor = 1f;
			// The lost star is then taken off and saved.
			base.StartCoroutine(this.DowngradeRank());
			break;
		}
		yield break;
	}

	/// <summary>
	/// Persists the tier to "RankLevel" and leaves only that icon active. gelenRankType must be a
	/// valid index into rankIconlari.
	/// </summary>
	private void RankIconUpdate(int gelenRankType)
	{
		PlayerPrefs.SetInt("RankLevel", gelenRankType);
		for (int i = 0; i < this.rankIconlari.Length; i++)
		{
			this.rankIconlari[i].SetActive(false);
		}
		this.rankIconlari[gelenRankType].SetActive(true);
	}

	/// <summary>
	/// Shows the kill-cam panel with only the gun model whose index equals gunID and its name. An
	/// out-of-range gunID hides every model and leaves the name text unchanged.
	/// </summary>
	public void KillCam_Order(int gunID)
	{
		this.killCamGO.SetActive(true);
		for (int i = 0; i < this.killCamGuns.Length; i++)
		{
			if (gunID == i)
			{
				this.killCamGuns[i].SetActive(true);
				this.gunName.text = this.gunNames[i];
			}
			else
			{
				this.killCamGuns[i].SetActive(false);
			}
		}
	}

	public void Start_Gun_SetCustomProperties()
	{
		base.StartCoroutine(this.Gun_SetCustomProperties());
	}

	/// <summary>
	/// Waits 1 second, then copies the chosen weapon names and matching GameObjects onto both this
	/// instance and NGUI_Control.Static. Matching is by GameObject name. With no match, the
	/// previous data object stays; with several matches, the last one wins.
	/// </summary>
	private IEnumerator Gun_SetCustomProperties()
	{
		Debug.Log("in the damn game");
		yield return new WaitForSeconds(1f);
		NGUI_Control.Static.secondaryWeaponStringSingle = this.secondaryWeaponSingle;
		this.secondaryWeaponStringSingle = this.secondaryWeaponSingle;
		for (int i = 0; i < this.secondaryGuns.Length; i++)
		{
			if (this.secondaryGuns[i].name == this.secondaryWeaponSingle)
			{
				NGUI_Control.Static.secondaryGunDataSingle = this.secondaryGuns[i];
				this.secondaryGunDataSingle = this.secondaryGuns[i];
			}
		}
		for (int j = 0; j < this.mainGuns.Length; j++)
		{
			if (this.mainGuns[j].name == this.mainWeaponSingle)
			{
				NGUI_Control.Static.mainGunDataSingle = this.mainGuns[j];
				this.mainGunDataSingle = this.mainGuns[j];
			}
		}
		yield break;
	}

	/// <summary>
	/// Sets the bar from saved XP, then animates toward saved XP plus the XP gained this match. The
	/// level cap is playerLevel * xpArtis + originXp. If xpArtis were 100 and originXp 500, level 3
	/// would need 800, and 400 XP would fill the slider to 0.5. The new XP total is written before
	/// the animation starts, so it is stored even if the animation is cut off.
	/// </summary>
	public void SinglePlayerXpBar()
	{
		toplananXp = PlayerPrefs.GetInt("ToplananEXP", 0);
		this.gelenXp = PlayerPrefs.GetFloat("PlayerXP", 0f);
		this.playerLevel = PlayerPrefs.GetInt("PlayerLVL", 1);
		this.playerLevelTextSingle.text = "等级 " + this.playerLevel;
		this.maxlvlEXP = this.playerLevel * this.xpArtis + this.originXp;
		this.sliderValue = this.gelenXp / this.maxlvlEXP;
		this.levelSliderSingle.value = this.sliderValue;
		this.expLevelSingle.text = string.Concat(new object[]
		{
			(int)this.gelenXp,
			"/",
			this.maxlvlEXP
		});
		this.baslangic = this.gelenXp;
		this.bitis = this.gelenXp + (float)toplananXp;
		this.resetBar = true;
		this.timer = 0f;
		PlayerPrefs.SetFloat("PlayerXP", this.gelenXp + (float)toplananXp);
		base.StartCoroutine(this.StartLevelBarSingle());
	}

	/// <summary>
	/// Ticks about every 0.005 s (at least one frame) for as long as the component lives, and does
	/// work only while resetBar is set. Each tick lerps current XP from baslangic to bitis and
	/// divides it by the cap of the current playerLevel.
	/// </summary>
	private IEnumerator StartLevelBarSingle()
	{
		for (;;)
		{
			if (this.resetBar)
			{
				this.timer += Time.deltaTime;
				this.progress = this.timer / this.lerpTime;
				this.progress = Mathf.Clamp(this.progress, 0f, 1f);
				this.currentXP = Mathf.Lerp(this.baslangic, this.bitis, this.progress);
				this.barValue = this.currentXP / (this.playerLevel * this.xpArtis + this.originXp);
				if (this.barValue < 1f)
				{
					this.expLevelSingle.text = string.Concat(new object[]
					{
						(int)this.currentXP,
						" / ",
						this.playerLevel * this.xpArtis + this.originXp
					});
					this.levelSliderSingle.value = this.barValue;
				}
				// When the bar is exactly full, the slider restarts at 0 and the level goes up.
				// Later ticks then measure against the higher level's cap.
				if (this.barValue == 1f)
				{
					this.levelSliderSingle.value = 0f;
					this.playerLevel++;
				}
				// Once the animation ends, the level is saved on every tick, capped at 50, which
				// also shows "MAX" with a full bar.
				if (this.progress >= 1f)
				{
					if (this.playerLevel >= 50)
					{
						PlayerPrefs.SetInt("PlayerLVL", 50);
						this.playerLevelTextSingle.text = "等级 50";
						this.expLevelSingle.text = "MAX";
						this.levelSliderSingle.value = 1f;
					}
					else
					{
						this.playerLevelTextSingle.text = string.Concat(new object[]
						{
							"等级 ",
							this.playerLevel,
							" / 50"
						});
						PlayerPrefs.SetInt("PlayerLVL", this.playerLevel);
					}
				}
			}
			yield return new WaitForSeconds(0.005f);
		}
		yield break;
	}

	/// <summary>
	/// Does the same as SinglePlayerXpBar on the multiplayer widgets and starts StartLevelBar. It
	/// then clears "ToplananEXP"; this happens after baslangic and bitis are set, so the animation
	/// still has the gained amount.
	/// </summary>
	private void ResetLevelBar()
	{
		toplananXp = PlayerPrefs.GetInt("ToplananEXP", 0);
		this.gelenXp = PlayerPrefs.GetFloat("PlayerXP", 0f);
		this.playerLevel = PlayerPrefs.GetInt("PlayerLVL", 1);
		this.playerLevelText.text = "等级 " + this.playerLevel;
		this.maxlvlEXP = this.playerLevel * this.xpArtis + this.originXp;
		this.sliderValue = this.gelenXp / this.maxlvlEXP;
		this.levelSlider.value = this.sliderValue;
		this.expLevel.text = string.Concat(new object[]
		{
			(int)this.gelenXp,
			"/",
			this.maxlvlEXP
		});
		this.baslangic = this.gelenXp;
		this.bitis = this.gelenXp + (float)toplananXp;
		this.resetBar = true;
		this.timer = 0f;
		PlayerPrefs.SetFloat("PlayerXP", this.gelenXp + (float)toplananXp);
		base.StartCoroutine(this.StartLevelBar());
		PlayerPrefs.SetInt("ToplananEXP", 0);
	}

	/// <summary>
	/// Plays the level-up particles, label tweens and sound. Each tween is reset before it is
	/// enabled so it replays from its start.
	/// </summary>
	private void LvlUP()
	{
		ParticleManager.Static.PlayLevelUpParticles();
		this.lvlUpLabel.text = "升级啦！";
		this.lvlUpLabelAlphaTween.ResetToBeginning();
		this.lvlUpLabelAlphaTween.enabled = true;
		this.lvlLabelScaleTween.ResetToBeginning();
		this.lvlLabelScaleTween.enabled = true;
		SoundController.Static.PlayLvlUp();
	}

	/// <summary>
	/// Stops the forced-spawn skip coroutine if it is running, swaps the result panel for the
	/// after-match screen, shows the banner and starts the 6-second countdown slider.
	/// </summary>
	public void NativeEkraninaGec()
	{
		if (this.skip)
		{
			base.StopCoroutine(this._zorunluSpawnSkip);
			this.skip = false;
		}
		this.PanelTDMresualt.SetActive(false);
		this.nativeEkrani.SetActive(true);
		SoundController.Static.PlayClickSound();
		this.NativeShow();
		// The after-match screen's replay flow; SpawnPlayerNGUI_REPLAY stops it by this handle.
		this._NativeEkran = base.StartCoroutine(this.NativeEkran());
		base.StartCoroutine(this.NativeSlider());
		this.ChooseWeaponToRent();
	}

	/// <summary>
	/// Counts closeNativeEkranSayac down to 0 once per frame and shows it as a fraction of 6.
	/// </summary>
	private IEnumerator NativeSlider()
	{
		while (this.closeNativeEkranSayac > 0f)
		{
			this.closeNativeEkranSayac -= Time.deltaTime;
			this.closeNativeEkranSayacSlider.value = this.closeNativeEkranSayac / 6f;
			yield return null;
		}
		yield break;
	}

	public void NativeShow()
	{
		AdmobManager.Instance.ShowBanner();
		SoundController.Static.PlayClickSound();
	}

	/// <summary>
	/// Only makes the bar visible and refills the timer to 2 seconds. The bar drains only while an
	/// EnergyBarUpdate coroutine is running.
	/// </summary>
	public void EnergyBarAc()
	{
		this.energyBarGo.SetActive(true);
		this.energyBarSayac = 2f;
	}

	/// <summary>
	/// Drains the 2-second timer once per frame and hides the bar when it reaches 0.
	/// </summary>
	private IEnumerator EnergyBarUpdate()
	{
		while (this.energyBarSayac > 0f)
		{
			this.energyBarSayac -= Time.deltaTime;
			this.energySlider.value = this.energyBarSayac / 2f;
			yield return null;
		}
		this.energyBarGo.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Maps the sensitivity slider's 0–1 range to 0–3. Anything under 0.1 becomes 0.3, so slider
	/// 0.02 → 0.06 → 0.3, and slider 0.5 → 1.5. Values are saved and applied to the music source
	/// and GameSettings at once.
	/// </summary>
	public void SettingSave()
	{
		SoundController.Static.PlayClickSound();
		this.music_value = this.musicSlader.value;
		this.sensitivity_value = this.sensitivitySlader.value * 3f;
		if (this.sensitivity_value < 0.1f)
		{
			this.sensitivity_value = 0.3f;
		}
		PlayerPrefs.SetFloat("music_value", this.music_value);
		PlayerPrefs.SetFloat("sensitivity_value", this.sensitivity_value);
		this.musicSource.volume = this.music_value;
		GameSettings.mouseSensitivity = this.sensitivity_value;
		this.CrossColorSave();
	}

	/// <summary>
	/// Loads with defaults of 0.15 music and 1.5 sensitivity. Sensitivity is divided by 3 to put
	/// the slider back, so the default shows the slider at 0.5.
	/// </summary>
	public void SettingLoad()
	{
		Debug.Log("Loadded");
		this.music_value = PlayerPrefs.GetFloat("music_value", 0.15f);
		this.musicSource.volume = this.music_value;
		this.musicSlader.value = this.music_value;
		this.sensitivity_value = PlayerPrefs.GetFloat("sensitivity_value", 1.5f);
		GameSettings.mouseSensitivity = this.sensitivity_value;
		this.sensitivitySlader.value = this.sensitivity_value / 3f;
		this.CrossColorLoad();
	}

	/// <summary>
	/// Restores the in-game HUD and hides settings. It also turns on the TDM scoreboard panel and
	/// leaves singleplayerParent inactive.
	/// </summary>
	public void Setting_Close()
	{
		this.PanelTDMscoreboard.SetActive(true);
		this.PanelTDM.SetActive(false);
		this.canvasObje.SetActive(true);
		this.inGamePanel.SetActive(true);
		this.particleCamera.enabled = false;
		this.settingsEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
	}

	/// <summary>
	/// Hides the in-game panels, enables the particle camera for the menu, then calls a static
	/// method of an Android Java class through JNI to show a pause interstitial.
	/// </summary>
	public void Setting_Open()
	{
		this.singleplayerParent.SetActive(false);
		this.PanelTDM.SetActive(true);
		this.PanelTDMresualt.SetActive(false);
		this.PanelTDMscoreboard.SetActive(false);
		this.settingsEkrani.SetActive(true);
		this.inGamePanel.SetActive(false);
		this.particleCamera.enabled = true;
		SoundController.Static.PlayClickSound();
		this.canvasObje.SetActive(false);
		GraphicManager.Instance.ToogleUpdate();
		Debug.Log("@@@@@Setting_Open");
		new AndroidJavaClass("com.crazy.craft.Ads").CallStatic("showInterstitial", new object[]
		{
			"interPause"
		});
	}

	/// <summary>
	/// Saves the colour index set by the crosshair buttons. The index runs 0 to 5 in the order
	/// white, yellow, magenta, blue, red, green, and that order must match the switch in
	/// CrossColorLoad.
	/// </summary>
	private void CrossColorSave()
	{
		PlayerPrefs.SetInt("crossColor", this.crossColor);
	}

	/// <summary>
	/// A stored index outside 0–5 matches no case and leaves the crosshair colours as they are.
	/// Each colour method also plays a click sound, so loading clicks once.
	/// </summary>
	private void CrossColorLoad()
	{
		this.crossColor = PlayerPrefs.GetInt("crossColor", 0);
		switch (this.crossColor)
		{
		case 0:
			this.White_Crosshair();
			break;
		case 1:
			this.Yellow_Crosshair();
			break;
		case 2:
			this.Magenta_Crosshair();
			break;
		case 3:
			this.Blue_Crosshair();
			break;
		case 4:
			this.Red_Crosshair();
			break;
		case 5:
			this.Green_Crosshair();
			break;
		}
	}

	/// <summary>
	/// Each colour method stores its index for CrossColorSave and paints every crosshair widget.
	/// Blue uses Color.cyan.
	/// </summary>
	public void White_Crosshair()
	{
		SoundController.Static.PlayClickSound();
		this.crossColor = 0;
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.white;
		}
	}

	public void Yellow_Crosshair()
	{
		this.crossColor = 1;
		SoundController.Static.PlayClickSound();
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.yellow;
		}
	}

	public void Magenta_Crosshair()
	{
		this.crossColor = 2;
		SoundController.Static.PlayClickSound();
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.magenta;
		}
	}

	public void Blue_Crosshair()
	{
		this.crossColor = 3;
		SoundController.Static.PlayClickSound();
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.cyan;
		}
	}

	public void Red_Crosshair()
	{
		this.crossColor = 4;
		SoundController.Static.PlayClickSound();
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.red;
		}
	}

	public void Green_Crosshair()
	{
		this.crossColor = 5;
		SoundController.Static.PlayClickSound();
		for (int i = 0; i < this.crosshairs.Length; i++)
		{
			this.crosshairs[i].color = Color.green;
		}
	}

	/// <summary>
	/// Team 1 shows MVP A, team 2 shows MVP B and 0 hides both. Any other value leaves both
	/// unchanged.
	/// </summary>
	public void MVP(int teamID)
	{
		if (teamID == 1)
		{
			this.mvp_A.SetActive(true);
			this.mvp_B.SetActive(false);
			return;
		}
		if (teamID == 2)
		{
			this.mvp_A.SetActive(false);
			this.mvp_B.SetActive(true);
			return;
		}
		if (teamID == 0)
		{
			this.mvp_A.SetActive(false);
			this.mvp_B.SetActive(false);
		}
	}

	/// <summary>
	/// Round-robin pool of floating damage texts. hudExtra wraps to 0 before use when it reaches
	/// the pool size, so a pool of 4 is used as 0, 1, 2, 3, 0 and so on. The three tween arrays and
	/// hudTexts must be the same length.
	/// </summary>
	public void Hud_Text_Goster(string damage, bool red)
	{
		if (this.hudExtra == this.hudTextTweenPos.Length)
		{
			this.hudExtra = 0;
		}
		this.hudTextTweenPos[this.hudExtra].enabled = true;
		this.hudTextTweenPos[this.hudExtra].ResetToBeginning();
		this.hudTextTweenAlpha[this.hudExtra].enabled = true;
		this.hudTextTweenAlpha[this.hudExtra].ResetToBeginning();
		this.hudTextTweenScale[this.hudExtra].enabled = true;
		this.hudTextTweenScale[this.hudExtra].ResetToBeginning();
		this.hudTexts[this.hudExtra].text = damage;
		if (red)
		{
			this.hudTexts[this.hudExtra].color = Color.red;
		}
		else
		{
			this.hudTexts[this.hudExtra].color = Color.white;
		}
		this.hudExtra++;
	}

	/// <summary>
	/// Toggles the quest panel and replays its scale-in tween only when opening.
	/// </summary>
	public void Quests_Ac_Kapa()
	{
		if (this.QuestlerGO.activeInHierarchy)
		{
			this.QuestlerGO.SetActive(false);
		}
		else
		{
			this.QuestlerGO.SetActive(true);
			this.questTween.GetComponent<TweenScale>().enabled = true;
			this.questTween.GetComponent<TweenScale>().ResetToBeginning();
		}
		SoundController.Static.PlayClickSound();
	}

	public void StartAimHitEffect(bool head)
	{
		base.StartCoroutine(this.AimHit(head));
	}

	/// <summary>
	/// Flashes the hit marker for 0.1 seconds.
	/// </summary>
	private IEnumerator AimHit(bool head)
	{
		this.hittingObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		this.hittingObject.SetActive(false);
		yield break;
	}

	public void ScreenShot()
	{
		SoundController.Static.PlayScreenShot();
		FacebookManager.Instance.ScreenShot();
	}

	/// <summary>
	/// Starts the timed tutorial chain: fire (6 s) → reload end → 3 s → aim prompt (6 s) → weapon
	/// change → health → TutorEnd. The public *Bitir methods let a button press end a step early,
	/// and each one starts the next step.
	/// </summary>
	public void FireTutorBaslat()
	{
		this.fireTutorEnded = false;
		this.tutor = true;
		this.fireTutorInfo.SetActive(true);
		base.StartCoroutine(this.FireTutorBitir());
	}

	private IEnumerator FireTutorBitir()
	{
		yield return new WaitForSeconds(6f);
		this.ReloadTutorBitir();
		yield break;
	}

	public void ReloadTutorBitir()
	{
		SoundController.Static.PlayTutor();
		this.reloadTutorInfo.SetActive(false);
		this.reloadTutorFinger.SetActive(false);
		base.StartCoroutine(this.AimTutorBaslat());
	}

	private IEnumerator AimTutorBaslat()
	{
		yield return new WaitForSeconds(3f);
		this.aimTutorFinger.transform.localScale = new Vector3(1f, 1f, 1f);
		this.aimTutorFinger.SetActive(true);
		this.aimTutorInfo.SetActive(true);
		yield return new WaitForSeconds(6f);
		this.AimTutorBitir();
		yield break;
	}

	public void AimTutorBitir()
	{
		SoundController.Static.PlayTutor();
		this.aimTutorInfo.SetActive(false);
		this.aimTutorFinger.SetActive(false);
		base.StartCoroutine(this.ChangeTutorBaslat());
	}

	/// <summary>
	/// If the weapon was already changed, the step ends at once. After 3 s, the prompt appears only
	/// if it still hasn't been changed, and it ends itself 6 s later.
	/// </summary>
	private IEnumerator ChangeTutorBaslat()
	{
		if (this.silahDegistirildi)
		{
			this.ChangeTutorBitir();
		}
		yield return new WaitForSeconds(3f);
		if (!this.silahDegistirildi)
		{
			this.changeTutorFinger.transform.localScale = new Vector3(1f, 1f, 1f);
			this.changeTutorFinger.SetActive(true);
			this.changeTutorInfo.SetActive(true);
			yield return new WaitForSeconds(6f);
			this.ChangeTutorBitir();
		}
		yield break;
	}

	public void ChangeTutorBitir()
	{
		SoundController.Static.PlayTutor();
		this.changeTutorInfo.SetActive(false);
		this.changeTutorFinger.SetActive(false);
		base.StartCoroutine(this.HealthTutorBaslat());
	}

	/// <summary>
	/// Works like ChangeTutorBaslat, with healthTaken deciding whether the health prompt is shown.
	/// </summary>
	private IEnumerator HealthTutorBaslat()
	{
		if (this.healthTaken)
		{
			this.HealthTutorBitir();
		}
		yield return new WaitForSeconds(3f);
		if (!this.healthTaken)
		{
			this.healthTutorFinger.transform.localScale = new Vector3(1f, 1f, 1f);
			this.healthTutorFinger.SetActive(true);
			this.healthTutorInfo.SetActive(true);
			yield return new WaitForSeconds(6f);
			this.HealthTutorBitir();
		}
		yield break;
	}

	public void HealthTutorBitir()
	{
		SoundController.Static.PlayTutor();
		this.healthTutorInfo.SetActive(false);
		this.healthTutorFinger.SetActive(false);
		base.StartCoroutine(this.TutorEnd());
	}

	/// <summary>
	/// On the first arrival, marks "TutorCompleted" as 1, notifies BannerConnect and moves on to
	/// mode selection.
	/// </summary>
	private IEnumerator TutorEnd()
	{
		yield return new WaitForSeconds(1f);
		// A step ended by the player's press and by its own timer gets here twice; the end runs once.
		if (!this.tutor) yield break;
		PlayerPrefs.SetInt("TutorCompleted", 1);
		BannerConnect.Static.TutorialCompleted();
		this.tutor = false;
		this.modSeciminiYap();
		yield break;
	}

	public void MoveTutor()
	{
		base.StartCoroutine(this.MoveTutorIEnum());
	}

	/// <summary>
	/// Hides the move hint after 1 second. Reaching it while the fire hint is visible marks the
	/// fire step as done.
	/// </summary>
	private IEnumerator MoveTutorIEnum()
	{
		yield return new WaitForSeconds(1f);
		this.moveTutor.SetActive(false);
		if (this.fireTutorInfo.activeInHierarchy)
		{
			this.fireTutorEnded = true;
		}
		yield break;
	}

	public void RotateTutor()
	{
		base.StartCoroutine(this.RotateTutorIEnum());
	}

	private IEnumerator RotateTutorIEnum()
	{
		yield return new WaitForSeconds(1f);
		this.rotateTutor.SetActive(false);
		yield break;
	}

	public void GorevTamam()
	{
		Debug.Log("gorev tamam");
		base.StartCoroutine(this.GorevTamamSayac());
	}

	/// <summary>
	/// Drains the reward bar over 2.5 seconds, then has YildizVeCoinController compute the special
	/// reward with argument 0.
	/// </summary>
	private IEnumerator GorevTamamSayac()
	{
		this.gorevTamamOdulBar.SetActive(true);
		float gorevTamamSure = 2.5f;
		while (gorevTamamSure > 0f)
		{
			gorevTamamSure -= Time.deltaTime;
			this.gorevSlider.value = gorevTamamSure / 2.5f;
			yield return null;
		}
		this.gorevTamamOdulBar.SetActive(false);
		YildizVeCoinController.Static.OdulOzelHesapla(0);
		yield break;
	}

	/// <summary>
	/// Disables and hides the in-game, DM and scoreboard spawn buttons and disables the
	/// next-to-native button.
	/// </summary>
	public void SpawnButtonlariniKapat()
	{
		this.spawnButtonInGame.GetComponent<UIButton>().isEnabled = false;
		this.spawnButtonDM.GetComponent<UIButton>().isEnabled = false;
		this.nextToNativeButton.isEnabled = false;
		this.spawnButtonTDMscoreboard.SetActive(false);
		this.spawnButtonInGame.SetActive(false);
		this.spawnButtonDM.SetActive(false);
	}

	/// <summary>
	/// Brings back only the in-game and DM buttons. The scoreboard spawn and next-to-native buttons
	/// stay as they were.
	/// </summary>
	public void SpawnButtonlariniAc()
	{
		this.spawnButtonInGame.GetComponent<UIButton>().isEnabled = true;
		this.spawnButtonDM.GetComponent<UIButton>().isEnabled = true;
		this.spawnButtonInGame.SetActive(true);
		this.spawnButtonDM.SetActive(true);
	}

	/// <summary>
	/// Enables every spawn path and starts the 5-second forced spawn. The handle is kept so
	/// ZorunluSpawnlariKapat and SpawnPlayerNGUI can stop it.
	/// </summary>
	public void SpawnButtonlariniAcZorunlu()
	{
		this.nextToNativeButton.isEnabled = true;
		this.spawnButtonInGame.GetComponent<UIButton>().isEnabled = true;
		this.spawnButtonDM.GetComponent<UIButton>().isEnabled = true;
		this.spawnButtonTDMscoreboard.SetActive(true);
		this.spawnButtonInGame.SetActive(true);
		this.spawnButtonDM.SetActive(true);
		this._zorunluSpawn = base.StartCoroutine(this.ZorunluSpawn(5));
	}

	public void SingleplayerFinish()
	{
		base.StartCoroutine(this.SingleFinish());
	}

	/// <summary>
	/// Stops forced spawns first so no respawn happens behind the finish screen.
	/// SingleplayerModeScript's levelID must be nonzero, since it is the divisor for
	/// starSayiNormal.
	/// </summary>
	private IEnumerator SingleFinish()
	{
		this.ZorunluSpawnlariKapat();
		if (this.skip)
		{
			base.StopCoroutine(this._zorunluSpawnSkip);
			this.skip = false;
		}
		if (!this.levelHazirlandi)
		{
			this.levelHazirlandi = true;
			this.sp_FinishScreen.SetActive(true);
			CheckpointManager.Instance.Reset();
			this.starSayiNormal = this.sp_DeadPlayerCount / SingleplayerModeScript.Instance.levelID;
			if (this.starSayiNormal > 25)
			{
				this.starEfect = 5;
			}
			else if (this.starSayiNormal > 20)
			{
				this.starEfect = 4;
			}
			else if (this.starSayiNormal > 15)
			{
				this.starEfect = 3;
			}
			else if (this.starSayiNormal > 10)
			{
				this.starEfect = 2;
			}
			else if (this.starSayiNormal > 5)
			{
				this.starEfect = 1;
			}
			// Kills map to stars as >25 → 5, >20 → 4, >15 → 3, >10 → 2, >5 → 1, so 18 kills gives
			// 3 stars. With 5 or fewer kills, starSayi keeps its earlier value.
			if (this.sp_DeadPlayerCount > 25)
			{
				this.starSayi = 5;
			}
			else if (this.sp_DeadPlayerCount > 20)
			{
				this.starSayi = 4;
			}
			else if (this.sp_DeadPlayerCount > 15)
			{
				this.starSayi = 3;
			}
			else if (this.sp_DeadPlayerCount > 10)
			{
				this.starSayi = 2;
			}
			else if (this.sp_DeadPlayerCount > 5)
			{
				this.starSayi = 1;
			}
			this.sp_FinishKill.text = "杀死 " + this.sp_DeadPlayerCount;
			this.sp_FinishKillText.text = "分数 " + this.sp_DeadPlayerCount;
			this.sp_FinishWavesText.text = "波次" + SingleplayerModeScript.Instance.DalgaID + " / " + SingleplayerModeScript.Instance.DalgaID;
			// The level's end screen follows: the next map, the XP bar and the way back.
			base.StartCoroutine(this.SinglePlayerBitti());
		}
		// After 2 seconds, the earned stars appear one every 0.75 seconds with a sound each.
		yield return new WaitForSeconds(2f);
		int starIndex = 0;
		while (starIndex < this.starSayi)
		{
			// starIndex only runs from 0 to 4, so this branch is never reached with the
			// current limit of 5 stars.
			if (starIndex == 5)
			{
				SoundController.Static.PlayAllStarsCollected();
			}
			else
			{
				SoundController.Static.PlayStarFinish();
			}
			this.sp_EarnedStars[starIndex].SetActive(true);
			yield return new WaitForSeconds(0.75f);
			starIndex++;
		}
		yield break;
	}

	/// <summary>
	/// Plays the non-skippable video only if an ad is ready; otherwise it does nothing.
	/// </summary>
	private void NonSkipableVideo()
	{
		if (UnityAds.Static.gostermeyeHazir)
		{
			UnityAds.Static.VideoReklami_NonSkip();
		}
	}

	/// <summary>
	/// Sets "FromSingle" to 1 before leaving the room.
	/// </summary>
	public void SingleplayerGoToMainMenu()
	{
		PlayerPrefs.SetInt("FromSingle", 1);
		this.LeaveRoom();
	}

	/// <summary>
	/// Ends the single-player run: it resets checkpoints, stops the forced spawn, hides the in-game
	/// UI and moves to the after-match screen with PanelTDM on top.
	/// </summary>
	private void SinglePlayerReklamGoster()
	{
		CheckpointManager.Instance.Reset();
		if (this.zorunluSpawnAktif)
		{
			base.StopCoroutine(this._zorunluSpawn);
			this.zorunluSpawnAktif = false;
		}
		this.canvasObje.SetActive(false);
		SoundController.Static.PlayClickSound();
		this.inGamePanel.SetActive(false);
		this.singleplayerParent.SetActive(false);
		this.PanelTDMscoreboard.SetActive(false);
		this.NativeEkraninaGec();
		this.PanelTDM.SetActive(true);
		Debug.Log("SinglePlayerReklamGoster");
	}

	/// <summary>
	/// Keeps the handle so the per-frame scoreboard forcing can be stopped later.
	/// </summary>
	public void SkipScoreBoard()
	{
		this._SkipBoard = base.StartCoroutine(this.SkipScoreBoardCoroutine());
	}

	/// <summary>
	/// Shows the team scoreboard in place of the result screen.
	/// </summary>
	private void TDMScoreBoardActive()
	{
		this.PanelTDMresualt.SetActive(false);
		this.PanelTDMscoreboard.SetActive(true);
	}

	/// <summary>
	/// Plays the coin tween with that index (the coins flying to the total).
	/// </summary>
	private void TweenAc(int index)
	{
		this.coinTweens[index].ResetToBeginning();
		this.coinTweens[index].enabled = true;
	}

	/// <summary>
	/// After the tutorial the player leaves its room for the menu, where the game modes are
	/// chosen.
	/// </summary>
	private void modSeciminiYap()
	{
		base.StartCoroutine(this.MoveTutorFinished());
	}

	/// <summary>
	/// Re-applies the scoreboard state on every frame until the coroutine is stopped through
	/// _SkipBoard.
	/// </summary>
	private IEnumerator SkipScoreBoardCoroutine()
	{
		for (;;)
		{
			this.TDMScoreBoardActive();
			yield return 0;
		}
	}

	/// <summary>
	/// The double button appears only when an ad is ready. The coinVerdi guard grants rewards once
	/// per match. A rented main weapon loses one use from its "SilahKiralandi" + index counter when
	/// that counter is nonzero.
	/// </summary>
	public void RewardTabloHazirla()
	{
		if (UnityAds.Static.gostermeyeHazir)
		{
			this.doubleButton.SetActive(true);
		}
		else
		{
			this.doubleButton.SetActive(false);
		}
		if (!coinVerdi)
		{
			this.ResetLevelBar();
			int anaSilah = PlayerPrefs.GetInt("AnaSilah", 0);
			if (PlayerPrefs.GetInt("SilahKiralandi" + anaSilah, 0) != 0)
			{
				int kiralanmaSayisi = PlayerPrefs.GetInt("SilahKiralandi" + anaSilah, 0);
				kiralanmaSayisi--;
				PlayerPrefs.SetInt("SilahKiralandi" + anaSilah, kiralanmaSayisi);
			}
			this.rc.bm.ResetWeapons();
			this.toplananCoinDouble = 0;
			this.toplananXpDouble = 0;
			coinVerdi = true;
			this.kill_sayisi.text = string.Empty + RewardSystem.Static.killSayisi;
			this.kill_reward.text = string.Empty + RewardSystem.Static.killSayisi * 4;
			this.double_sayisi.text = string.Empty + RewardSystem.Static.doubleSayisi;
			this.double_reward.text = string.Empty + RewardSystem.Static.doubleSayisi * 5;
			this.triple_sayisi.text = string.Empty + RewardSystem.Static.tripleSayisi;
			this.triple_reward.text = string.Empty + RewardSystem.Static.tripleSayisi * 15;
			this.quadro_sayisi.text = string.Empty + RewardSystem.Static.quadroSayisi;
			this.quadro_reward.text = string.Empty + RewardSystem.Static.quadroSayisi * 20;
			this.penta_sayisi.text = string.Empty + RewardSystem.Static.pentaSayisi;
			this.penta_reward.text = string.Empty + RewardSystem.Static.pentaSayisi * 25;
			this.headshot_sayisi.text = string.Empty + RewardSystem.Static.headshotSayisi;
			this.headshot_reward.text = string.Empty + RewardSystem.Static.headshotSayisi * 5;
			if (this.victoryState == 1)
			{
				this.victory_reward.text = string.Empty + 100;
				this.toplananCoin += 100;
			}
			else if (this.victoryState == 2)
			{
				this.victory_reward.text = "-";
			}
			else if (this.victoryState == 3)
			{
				this.victory_reward.text = "-";
			}
			// Coin total: kills×3 + doubles×4 + triples×10 + quadros×15 + pentas×20 + headshots×5,
			// plus 100 for a victory. For example, 10 kills, 2 doubles and 1 headshot in a win
			// give 30 + 8 + 5 + 100 = 143.
			this.toplananCoin += RewardSystem.Static.killSayisi * 3 + RewardSystem.Static.doubleSayisi * 4 + RewardSystem.Static.tripleSayisi * 10 + RewardSystem.Static.quadroSayisi * 15 + RewardSystem.Static.pentaSayisi * 20 + RewardSystem.Static.headshotSayisi * 5;
			this.randomMode = (PlayerPrefs.GetInt("RandomMode", 0) == 1);
			// Random mode adds a quarter of the running total, using integer division: 143 → +35 =
			// 178.
			if (this.randomMode)
			{
				int randomCoin = this.toplananCoin / 4;
				this.random_reward.text = string.Empty + randomCoin;
				this.toplananCoin += randomCoin;
			}
			else
			{
				this.random_reward.text = "-";
			}
			// Without auto fire, the running total is doubled: 178 → 356.
			if (!this.autoFire)
			{
				int manuelFireCoin = this.toplananCoin;
				this.manuelFire_reward.text = string.Empty + manuelFireCoin;
				this.toplananCoin += manuelFireCoin;
			}
			else
			{
				this.manuelFire_reward.text = "-";
			}
			this.toplamRewardText.text = string.Empty + this.toplananCoin;
			this.toplamXPText.text = "+" + toplananXp + " 经验";
			// Adds the match coins to the saved total and persists it before the reward effect
			// runs.
			this.toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
			this.toplamCoin += this.toplananCoin;
			this.toplamCoinText.text = string.Empty + this.toplamCoin;
			PlayerPrefs.SetInt("TotalCoin", this.toplamCoin);
			base.StartCoroutine(this.OdulVerEfect(this.toplananCoin));
			// The doubled preview values are kept in the *Double fields for DoubleOdulVer. The
			// per-match counters are then cleared.
			this.X2totalCoinText.text = string.Empty + this.toplananCoin * 2;
			this.X2totalXPText.text = string.Empty + toplananXp * 2;
			this.toplananCoinDouble = this.toplananCoin;
			this.toplananXpDouble = toplananXp;
			this.toplananCoin = 0;
			toplananXp = 0;
			RewardSystem.Static.RewardResetle();
		}
	}

	public void OdulVerOyunIci(int gelenOdul)
	{
		base.StartCoroutine(this.OdulVerInGame(gelenOdul));
		ParticleManager.Static.PlayKillCashParticles();
	}

	/// <summary>
	/// Saves the new total at once, then shows the coin popup with the before and after amounts for
	/// about 1.25 seconds.
	/// </summary>
	private IEnumerator OdulVerInGame(int kazanilanOdul)
	{
		this.preToplamCoinInGame = PlayerPrefs.GetInt("TotalCoin", 0);
		this.targetToplamCoinInGame = this.preToplamCoinInGame + kazanilanOdul;
		this.preToplamCoinInGameText.text = string.Empty + this.preToplamCoinInGame;
		this.targetToplamCoinInGameText.text = string.Empty + this.targetToplamCoinInGame;
		PlayerPrefs.SetInt("TotalCoin", this.targetToplamCoinInGame);
		this.coinKumbara.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		SoundController.Static.PlayRegisterCash();
		this.TweenAc(2);
		yield return new WaitForSeconds(1f);
		this.coinKumbara.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Hides the reward coin, refreshes the total from PlayerPrefs and plays coin tweens 2, 1 and 0
	/// in a short stagger.
	/// </summary>
	private IEnumerator OdulVerEfect(int kazanilanOdul)
	{
		SoundController.Static.PlayRegisterCash();
		yield return new WaitForSeconds(0.25f);
		this.toplamRewardCoin.SetActive(false);
		SoundController.Static.PlayRegisterCash();
		this.toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
		this.toplamCoinText.text = string.Empty + this.toplamCoin;
		yield return new WaitForSeconds(0.05f);
		this.TweenAc(2);
		yield return new WaitForSeconds(0.1f);
		this.TweenAc(1);
		yield return new WaitForSeconds(0.1f);
		this.TweenAc(0);
		yield return new WaitForSeconds(0.05f);
		yield break;
	}

	/// <summary>
	/// If this client is master and others are in the room, the master role is handed to the next
	/// player before the video plays. A failure to do so is only logged.
	/// </summary>
	public void GetDoubleVideo()
	{
		Debug.Log("PhotonNetwork.countOfPlayersInRooms: " + PhotonNetwork.playerList.Length);
		Debug.Log("Master : " + PhotonNetwork.masterClient.NickName);
		if (PhotonNetwork.isMasterClient && PhotonNetwork.playerList.Length > 1)
		{
			try
			{
				PhotonNetwork.SetMasterClient(PhotonNetwork.player.GetNext());
				Debug.Log("Master Degisti");
			}
			catch
			{
				Debug.LogError("Master Degistiremedi");
			}
		}
		Debug.Log("New Master : " + PhotonNetwork.masterClient.NickName);
		SoundController.Static.PlayClickSound();
		UnityAds.Static.VideoGetDouble();
	}

	/// <summary>
	/// Completion of the double-reward video. It uses the match amounts stored by
	/// RewardTabloHazirla.
	/// </summary>
	public void DoubleOdulVer()
	{
		base.StartCoroutine(this.DoubleOdul(this.toplananCoinDouble, this.toplananXpDouble));
	}

	/// <summary>
	/// Stops the forced spawn and its skip coroutine, each only if its flag says it is running.
	/// </summary>
	public void ZorunluSpawnlariKapat()
	{
		if (this.zorunluSpawnAktif)
		{
			base.StopCoroutine(this._zorunluSpawn);
			this.zorunluSpawnAktif = false;
		}
		if (this.skip)
		{
			base.StopCoroutine(this._zorunluSpawnSkip);
			this.skip = false;
		}
	}

	/// <summary>
	/// In multiplayer, resets the MVP and scoreboard, stops forced spawns, disables the spawn
	/// buttons and spawns the player on the team from its Photon custom properties, or on the ghost
	/// team. In single-player mode, it goes to the after-match flow instead.
	/// </summary>
	public void SpawnPlayerNGUI()
	{
		this.canvasObje.SetActive(true);
		this.killCamGO.SetActive(false);
		this.playerHealthArmorGO.SetActive(true);
		this.inGamePanel.SetActive(true);
		if (!this.singleModeActive)
		{
			this.MVP(0);
			this.rc.resetledi = false;
			this.PanelTDMscoreboard.SetActive(true);
			this.tdmScoreboard_TweenScale.ResetToBeginning();
			this.tdmScoreboard_TweenScale.enabled = true;
			this.PanelTDMresualt.SetActive(false);
			SoundController.Static.PlayClickSound();
			base.StopCoroutine(this._zorunluSpawn);
			this.zorunluSpawnAktif = false;
			if (this.skip)
			{
				base.StopCoroutine(this._zorunluSpawnSkip);
				this.skip = false;
			}
			this.SpawnButtonlariniKapat();
			if (this.tutorActive)
			{
				this.rc.waitBeforeRespawn = 0;
			}
			this.rc.waitBeforeRespawn = 2;
			if (!this.ghostMode)
			{
				this.rc.SpawnPlayer((int)PhotonNetwork.player.CustomProperties["Team"]);
			}
			else
			{
				this.rc.SpawnPlayer(this.ghostPlayerTeamInt);
			}
		}
		else
		{
			this.SinglePlayerReklamGoster();
			this.SpawnButtonlariniKapat();
		}
	}
}
