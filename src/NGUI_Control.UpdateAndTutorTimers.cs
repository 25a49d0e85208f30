/*
 * Runs the in-game UI's per-frame checks and its timed sequences: the step-by-step tutorial, the
 * XP bar fill, the respawn countdown, the hit marker, the energy bar and the quest banner. Update
 * is the hub. It reads tutorial progress from PlayerPrefs keys ("Tutor", "TutorMove",
 * "TutorReload", "TutorAim", "TutorChange", "TutorHealth") and the flags tutorActive, tutorWaiting
 * and the per-step ended flags, then starts the coroutines that show each prompt after a delay.
 * Those coroutines clear a step's ended flag, which keeps Update checking that step until its key
 * reads 1. TutorYenile sets the starting state and is launched both from OnEnable and from
 * Update's first frame. NativeSpawnTimer and Update share nativeCoroutineActive, which keeps the
 * spawn button hidden for the whole countdown.
 */
using MadLevelManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public partial class NGUI_Control : MonoBehaviour
{
	/// <summary>
	/// Hides the touch keys again once the tutorial step that showed them is over.
	/// </summary>
	private void MobileKeysKapat()
	{
		// Both Awake (after 3 s) and Update (after 2 s) call this by name through Invoke, so the
		// string there must match this method's name. Update's CancelInvoke calls drop any pending
		// run when the keys are shown again.
		this._mobileKeys.SetActive(false);
	}

	public IEnumerator ReloadTutorBaslat()
	{
		// Shows the reload prompt after a 1 s pause. StartReloadTutor reaches this after its own 5
		// s wait, so the prompt appears about 6 s after that chain starts.
		yield return new WaitForSeconds(1f);
		this.reloadButtonGO.SetActive(true);
		this.reloadTutorInfo.SetActive(true);
		this.reloadTutorFinger.SetActive(true);
		// Clearing the flag keeps Update's reload block running each frame, so the prompt stays up
		// until "TutorReload" reads 1 and that block hides it.
		this.reloadTutorEnded = false;
	}

	public IEnumerator StartHealthTutor()
	{
		// Reached when Update has set tutorWaiting for the health step. After 3 s it shows the
		// health prompt and clears healthTutorEnded, so Update keeps checking "TutorHealth".
		yield return new WaitForSeconds(3f);
		this.healthTutorEnded = false;
		this.healthTutorInfo.SetActive(true);
		this.healthTutorFinger.SetActive(true);
		this.healthButtonGO.SetActive(true);
	}

	public IEnumerator StartAimTutor()
	{
		// Shows the aim prompt after 3 s and clears aimTutorEnded so Update's aim block stays
		// active.
		yield return new WaitForSeconds(3f);
		this.aimTutorEnded = false;
		this.aimTutorInfo.SetActive(true);
		this.aimTutorFinger.SetActive(true);
		this.aimButtonGO.SetActive(true);
	}

	public IEnumerator StartChangeWeaponTutor()
	{
		// Started by Update's change-weapon step, which first sets the prompt text. After 3 s this
		// shows the prompt and clears changeTutorEnded.
		yield return new WaitForSeconds(3f);
		this.changeTutorEnded = false;
		this.changeTutorInfo.SetActive(true);
		this.changeTutorFinger.SetActive(true);
		this.changeButtonGO.SetActive(true);
	}

	public IEnumerator TutorYenile()
	{
		// The 1 s delay means this runs after OnEnable and the first Update have both started it.
		// When both copies run, the second one re-applies the same state.
		yield return new WaitForSeconds(1f);
		// A missing "Tutor" key reads as 0, so a fresh install starts the tutorial here.
		if (PlayerPrefs.GetInt("Tutor") == 0)
		{
			this.tutorActive = true;
			this.canvasObje.SetActive(true);
			// !true is false, so this chain sets all six ended flags to false and every step block
			// in Update runs again from the start.
			this.aimTutorEnded = (this.changeTutorEnded = (this.healthTutorEnded = (this.reloadTutorEnded = (this.moveTutorEnded = (this.rotateTutorEnded = !true)))));
			// Restores normal time, so the tutorial does not start paused if the time scale was
			// changed earlier.
			Time.timeScale = 1f;
		}
		else if (PlayerPrefs.GetInt("Tutor") == 1)
		{
			// A "Tutor" value other than 0 or 1 (such as 2) matches neither branch and leaves
			// tutorActive, the canvas and the flags as they were.
			this.tutorActive = false;
			this.canvasObje.SetActive(false);
			this.aimTutorEnded = (this.changeTutorEnded = (this.healthTutorEnded = (this.reloadTutorEnded = (this.moveTutorEnded = (this.rotateTutorEnded = true)))));
		}
	}

	private void Update()
	{
		// NativeSpawnTimer sets this flag at its start and clears it at its end, so both buttons
		// stay hidden on every frame of the countdown.
		if (this.nativeCoroutineActive)
		{
			this.native_SpawnButton.SetActive(false);
			this.spectateActiveButton.SetActive(false);
		}
		else
		{
			// Only the spawn button is restored here. The spectate button stays in whatever state
			// other code left it.
			this.native_SpawnButton.SetActive(true);
		}
		if (this.firstTimeRun)
		{
			this.firstTimeRun = false;
			// firstTimeRun is cleared before the coroutine starts, so TutorYenile is launched from
			// here once per time the flag is set.
			base.StartCoroutine(this.TutorYenile());
		}
		if (this.tutorActive)
		{
			// The move and rotate branches both need tutorWaiting to be false. After the change or
			// health step sets tutorWaiting, control falls through to the "TutorRotate" branch.
			if (PlayerPrefs.GetInt("TutorMove") == 0 && !this.tutorWaiting)
			{
				if (!this._mobileKeys.activeInHierarchy)
				{
					// The keys are re-shown only when hidden. The CancelInvoke stops a pending
					// MobileKeysKapat from hiding them again straight away.
					this._mobileKeys.SetActive(true);
					base.CancelInvoke("MobileKeysKapat");
				}
				this.moveButton.SetActive(true);
				this.rotateButton.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("TutorMove") == 1 && !this.tutorWaiting)
			{
				if (!this._mobileKeys.activeInHierarchy)
				{
					this._mobileKeys.SetActive(true);
					base.CancelInvoke("MobileKeysKapat");
				}
				this.moveButton.SetActive(false);
				this.rotateButton.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("TutorRotate") == 1)
			{
				if (this._mobileKeys.activeInHierarchy)
				{
					// This runs on every frame while the keys are active, so several delayed hide
					// calls can be queued. All of them end in the same SetActive(false), and any
					// CancelInvoke in the branches above removes them all.
					base.Invoke("MobileKeysKapat", 2f);
				}
				this.moveButton.SetActive(false);
				this.rotateButton.SetActive(false);
			}
			if (!this.reloadTutorEnded)
			{
				// No guard flag is set in this branch, so a new StartReloadTutor coroutine starts
				// on each frame the condition holds. Each one ends by showing the reload prompt
				// through ReloadTutorBaslat.
				if (PlayerPrefs.GetInt("TutorReload") == 0 && !this.tutorWaiting)
				{
					base.StartCoroutine(this.StartReloadTutor());
					// Hides the rotate button that the "TutorMove" == 1 branch above showed
					// earlier in this same frame.
					this.rotateButton.SetActive(false);
				}
				else if (PlayerPrefs.GetInt("TutorReload") == 1 && !this.tutorWaiting)
				{
					this.reloadButtonGO.SetActive(false);
					this.reloadTutorInfo.SetActive(false);
					this.reloadTutorFinger.SetActive(false);
					this.reloadTutorEnded = true;
				}
			}
			if (!this.aimTutorEnded)
			{
				// aimTutorActive makes sure FireTutorBaslat is invoked only once, even though this block
				// is reached on every frame.
				if (PlayerPrefs.GetInt("TutorAim") == 0 && !this.tutorWaiting && !this.aimTutorActive)
				{
					this.aimTutorActive = true;
					// FireTutorBaslat is invoked by name, so the string must match that method's
					// name. aimTutorActive is not cleared in the code shown here, so the aim
					// prompt is queued once per component lifetime unless other code clears it.
					Invoke("FireTutorBaslat", 1f);
				}
				else if (PlayerPrefs.GetInt("TutorAim") == 1 && !this.tutorWaiting)
				{
					// Once "TutorAim" reads 1, the prompt is hidden and aimTutorEnded set, so this
					// block is skipped on later frames.
					this.aimButtonGO.SetActive(false);
					this.aimTutorInfo.SetActive(false);
					this.aimTutorFinger.SetActive(false);
					this.aimTutorEnded = true;
				}
			}
			if (!this.changeTutorEnded)
			{
				if (PlayerPrefs.GetInt("TutorChange") == 0 && !this.tutorWaiting)
				{
					// tutorWaiting blocks every later step until the prompt coroutine or its
					// completion clears it. No code resets it.
					this.tutorWaiting = true;
					// The label is set before the coroutine starts so the text is already in place
					// when the prompt appears 3 s later.
					this.changeTutorInfoLabel.text = "Switch to SECOND weapon";
					base.StartCoroutine(this.StartChangeWeaponTutor());
				}
				else if ((PlayerPrefs.GetInt("TutorChange") == 1 || PlayerPrefs.GetInt("Tutor") == 2) && !this.tutorWaiting)
				{
					this.changeButtonGO.SetActive(false);
					this.changeTutorInfo.SetActive(false);
					this.changeTutorFinger.SetActive(false);
					this.changeTutorEnded = true;
				}
			}
			if (!this.healthTutorEnded)
			{
				if (PlayerPrefs.GetInt("TutorHealth") == 0 && !this.tutorWaiting)
				{
					// Claims the tutorial slot in the same way as the change step. If the change
					// step already set tutorWaiting in this frame, this branch is skipped and the
					// health prompt does not start yet.
					this.tutorWaiting = true;
					base.StartCoroutine(this.StartHealthTutor());
				}
				else if ((PlayerPrefs.GetInt("TutorHealth") == 1 || PlayerPrefs.GetInt("Tutor") == 2) && !this.tutorWaiting)
				{
					this.healthButtonGO.SetActive(false);
					this.healthTutorInfo.SetActive(false);
					this.healthTutorFinger.SetActive(false);
					this.healthTutorEnded = true;
				}
			}
			// This writes "TutorRotate" as 1 on every frame while the tutorial is active. The
			// rotate branch above and the final check therefore see 1 from the second frame on,
			// and in practice completion depends on the other five keys.
			PlayerPrefs.SetInt("TutorRotate", 1);
			// All six step flags must be 1 before the tutorial counts as finished. The
			// tutorWaiting flag set below keeps any other step from starting afterwards, and
			// tutorActive cleared ends these checks, so the end starts once.
			if (PlayerPrefs.GetInt("TutorMove") == 1 && PlayerPrefs.GetInt("TutorRotate") == 1 && PlayerPrefs.GetInt("TutorReload") == 1 && PlayerPrefs.GetInt("TutorAim") == 1 && PlayerPrefs.GetInt("TutorChange") == 1 && PlayerPrefs.GetInt("TutorHealth") == 1)
			{
				// The "Tutor" key is saved as 1, so TutorYenile treats the tutorial as done on
				// later loads.
				PlayerPrefs.SetInt("Tutor", 1);
				this.tutorWaiting = true;
				this.tutorActive = false;
				base.StartCoroutine(this.TutorFinished());
			}
		}
	}

	public IEnumerator StartXPAnimIE()
	{
		// resetBar is set by OnEnable before the first call. Only that first pass waits 1 s and
		// restarts the travelling XP object's position tween from its start.
		if (this.resetBar)
		{
			yield return new WaitForSeconds(1f);
			this.resetBar = false;
			this.xpGidenGo.SetActive(true);
			this.xpGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
			this.xpGidenGo.GetComponent<TweenPosition>().enabled = true;
		}
		// timer only grows in this method, so the Lerp factor rises with each pass and later
		// passes move baslangic across most of the remaining gap. Mathf.Lerp clamps the factor at
		// 1. Example: baslangic 0, bitis 100, timer 0.02 gives 2. Once timer reaches 1, a pass
		// moves baslangic to bitis.
		this.timer += Time.deltaTime;
		this.baslangic = Mathf.Lerp(this.baslangic, this.bitis, this.timer);
		this.levelSlider.value = this.baslangic / this.maxlvlEXP;
		// Flipping the effect's active state on each pass makes it blink while the bar moves.
		this.expEffect.SetActive(!this.expEffect.activeInHierarchy);
		// The shown value is truncated to an int, so 57.8 displays as "57/" followed by the level
		// cap.
		this.expLevel.text = (int)this.baslangic + "/" + this.maxlvlEXP;
		// The 0.99 threshold counts a nearly full bar as a level up. Example: with a cap of 100, a
		// value of 99 gives 0.99 and triggers it.
		if (this.levelSlider.value >= 0.99f)
		{
			this.playerLevel++;
			PlayerPrefs.SetInt("PlayerLVL", this.playerLevel);
			// Leftover XP carries into the new level. Example: bitis 130 with a cap of 100 leaves
			// 30, which is saved and becomes the next target, while the bar restarts from 0.
			this.gelenXp = this.bitis % this.maxlvlEXP;
			PlayerPrefs.SetFloat("PlayerXP", this.gelenXp);
			this.playerLevelText.text = "LEVEL " + PlayerPrefs.GetInt("PlayerLVL", 1);
			this.baslangic = 0f;
			this.bitis = this.gelenXp;
			// The new cap grows linearly with level. Example: level 2, xpArtis 50 and originXp 100
			// give 200. Because timer is not reset here, the next pass can jump straight to the
			// carried-over value.
			this.maxlvlEXP = this.playerLevel * this.xpArtis + this.originXp;
			this.LvlUP();
		}
		// The loop ends only when baslangic exactly equals bitis, which the clamped Lerp reaches
		// once timer is at least 1. The travelling object and the effect are then hidden.
		if (this.baslangic == this.bitis)
		{
			this.xpGidenGo.SetActive(false);
			this.expEffect.SetActive(false);
			yield break;
		}
		// Each pass waits 0.05 s before handing off. Time.deltaTime still holds the last frame's
		// duration, not this 0.05 s wait.
		yield return new WaitForSeconds(0.05f);
		// The recursion continues with StartLevelBar, which drives the same bar and labels.
		base.StartCoroutine(this.StartLevelBar());
	}

	public IEnumerator NativeSpawnTimer()
	{
		this.nativeCoroutineActive = true;
		this.native_SpawnButton.SetActive(false);
		this.nativeSliderGO.SetActive(true);
		this.sliderTimer = 0f;
		// ListWeapons is called again after a 0.05 s wait. The second call runs one wait later
		// than the first.
		this.ListWeapons();
		yield return new WaitForSeconds(0.05f);
		this.ListWeapons();
		// Steps of 0.02 every 0.05 s need about 50 passes, so the slider takes roughly 2.5 s to
		// fill. Float rounding can add one more pass.
		while (this.sliderTimer < 1f)
		{
			this.sliderTimer += 0.02f;
			this.nativeSlider.value = this.sliderTimer;
			yield return new WaitForSeconds(0.05f);
		}
		// The interstitial shows when the total match count is even and no tutorial is running.
		// Example: 3 wins, 1 loss and 0 draws total 4, so it shows. A total of 0 is also even.
		if ((this.totalWin + this.totalLose + this.totalDraw) % 2 == 0 && !this.tutorActive)
		{
			AdmobManager.Instance.Showinterstitial();
		}
		yield return new WaitForSeconds(0.3f);
		this.rc.BotPlay();
		this.MVP(0);
		this.nativeSliderGO.SetActive(false);
		// Update sets this button inactive again on the next frame, because nativeCoroutineActive
		// stays true through the countdown below.
		this.native_SpawnButton.SetActive(true);
		float respawnTime = 10f;
		this.sonucAnnouncerAktif = true;
		// The countdown shows "10 Sec." down to "1 Sec.", one value per second, for 10 s in all
		// before the respawn call.
		while (respawnTime > 0f)
		{
			this.respawnTimeText_Native.text = respawnTime + " Sec.";
			respawnTime -= 1f;
			yield return new WaitForSeconds(1f);
		}
		this.SpawnPlayerNGUI_REPLAY();
		// Clearing the flag only after the respawn call lets Update show the spawn button again.
		this.nativeCoroutineActive = false;
	}

	private void OnEnable()
	{
		base.StartCoroutine(this.QuestUpdate());
		// The XP bar animation starts only when currentTap is 2. resetBar makes its first pass
		// wait 1 s and restart the tween.
		if (MultiAndroidManager__Core.Instance.currentTap == 2)
		{
			this.resetBar = true;
			base.StartCoroutine(this.StartXPAnimIE());
		}
		// Update also starts this on its first frame while firstTimeRun is set, so the tutorial
		// state can be applied twice shortly after enabling.
		base.StartCoroutine(this.TutorYenile());
	}

	private void Awake()
	{
		// Restores normal time on load, so a pause carried over from another scene does not freeze
		// this one.
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt("NickGirildi") == 0)
		{
			this.providerPopUpInfoNickGir_NativeCanvas.SetActive(false);
			this.providerPopUpInfoNickGir_NativeCanvasMetin.text = "Hello Guest";
		}
		else if (PlayerPrefs.GetInt("NickGirildi") == 1)
		{
			this.nickPanel.SetActive(false);
			this.nonLoggedGO.SetActive(false);
			// GetChild(1) needs the nick panel to have at least two children, or it throws.
			this.nickPanel.transform.GetChild(1).gameObject.SetActive(false);
			this.nickGirisiGO.SetActive(false);
		}
		// The key includes the scene index, so the touch-key hint appears once per scene. Example:
		// scene 3 uses "TutorNGUI3". The key is saved as 1 straight away, so later loads of that
		// scene skip it.
		if (PlayerPrefs.GetInt("TutorNGUI" + Application.loadedLevel) == 0)
		{
			PlayerPrefs.SetInt("TutorNGUI" + Application.loadedLevel, 1);
			this._mobileKeys.SetActive(true);
			this._tutorialText.SetActive(true);
			// Only the keys are hidden after 3 s. _tutorialText stays active as far as this code
			// goes.
			base.Invoke("MobileKeysKapat", 3f);
		}
	}

	public IEnumerator EnergyBarNativeUpdate()
	{
		// The counter drops by 0.1 every 0.1 s, so a value of 3 lasts about 3 s. A counter that is
		// already 0 or less skips the loop and hides the bar at once.
		while (this.energyBarSayac > 0f)
		{
			this.energyBarSayac -= 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		this.energyBarGo.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		// After a 0.1 s gap, control passes to EnergyBarUpdate.
		base.StartCoroutine(this.EnergyBarUpdate());
	}

	public IEnumerator PopUpGoster(bool head)
	{
		// The marker is shown for about 0.07 s in total: the sound plays 0.02 s after it appears,
		// and the marker is hidden 0.05 s after that.
		this.aimHitGO.SetActive(true);
		yield return new WaitForSeconds(0.02f);
		if (head)
		{
			SoundController.Static.PlayHitMarker_Head();
		}
		else
		{
			SoundController.Static.PlayHitMarker();
		}
		yield return new WaitForSeconds(0.05f);
		this.aimHitGO.SetActive(false);
	}

	public IEnumerator StartReloadTutor()
	{
		// After 5 s the fire prompt is hidden before the reload prompt chain starts, so the two
		// never show together from this path.
		yield return new WaitForSeconds(5f);
		this.fireTutorInfo.SetActive(false);
		base.StartCoroutine(this.ReloadTutorBaslat());
	}

	public IEnumerator StartAimTutorTimer()
	{
		// Despite its name, this shows the reload prompt after 1 s. The steps match
		// ReloadTutorBaslat.
		yield return new WaitForSeconds(1f);
		this.reloadButtonGO.SetActive(true);
		this.reloadTutorInfo.SetActive(true);
		this.reloadTutorFinger.SetActive(true);
		this.reloadTutorEnded = false;
	}

	public IEnumerator StartChangeTutorTimer()
	{
		// This shows the aim prompt after 3 s. The steps match StartAimTutor.
		yield return new WaitForSeconds(3f);
		this.aimTutorEnded = false;
		this.aimTutorInfo.SetActive(true);
		this.aimTutorFinger.SetActive(true);
		this.aimButtonGO.SetActive(true);
	}

	public IEnumerator StartHealthTutorTimer()
	{
		// This shows the change-weapon prompt after 3 s. The steps match StartChangeWeaponTutor.
		yield return new WaitForSeconds(3f);
		this.changeTutorEnded = false;
		this.changeTutorInfo.SetActive(true);
		this.changeTutorFinger.SetActive(true);
		this.changeButtonGO.SetActive(true);
	}

	/// <summary>
	/// Update calls this once all steps are done: after 3 s the health prompt is put away and the
	/// tutorial's end follows, as after its last step.
	/// </summary>
	public IEnumerator TutorFinished()
	{
		yield return new WaitForSeconds(3f);
		// Setting healthTutorEnded to true stops Update's health block, though Update has already
		// cleared tutorActive before starting this.
		this.healthTutorEnded = true;
		this.healthTutorInfo.SetActive(false);
		this.healthTutorFinger.SetActive(false);
		this.healthButtonGO.SetActive(false);
		this.modSeciminiYap();
	}

	public IEnumerator MoveTutorFinished()
	{
		// Hides the tutorial canvas after 3 s, plays the end music and grants a 1000 reward. After
		// 4 s more it saves "Tutor" as 1 and leaves the room, about 7 s in total.
		yield return new WaitForSeconds(3f);
		this.canvasObje.SetActive(false);
		this.tutorEndedGO.SetActive(true);
		SoundController.Static.PlaySingleplayerEndMusic();
		this.OdulVerOyunIci(1000);
		yield return new WaitForSeconds(4f);
		// The "Tutor" flag is written only after the 4 s wait, so leaving the scene during that
		// wait leaves "Tutor" as it was.
		PlayerPrefs.SetInt("Tutor", 1);
		this.LeaveRoom();
	}

	public IEnumerator MobileRotateActive()
	{
		// While the tutorial is active and tutorWaiting is false, Update sets both buttons on
		// every frame, so this change lasts only until the next Update.
		yield return new WaitForSeconds(2f);
		SoundController.Static.PlayClickSound();
		this.moveButton.SetActive(false);
	}

	public IEnumerator MobileMoveActive()
	{
		// As with MobileRotateActive, Update's per-frame move and rotate logic can override these
		// button states while the tutorial runs.
		yield return new WaitForSeconds(2f);
		SoundController.Static.PlayClickSound();
		this.moveButton.SetActive(true);
		this.rotateButton.SetActive(false);
	}

	public IEnumerator QuestTamamlandi()
	{
		// The tween is enabled and then reset to its start, so each completed quest replays the
		// scale animation before the banner hides 2.5 s later.
		this.questCompletedGO.SetActive(true);
		this.questCompletedGO.GetComponent<TweenScale>().enabled = true;
		this.questCompletedGO.GetComponent<TweenScale>().ResetToBeginning();
		yield return new WaitForSeconds(2.5f);
		this.questCompletedGO.SetActive(false);
	}

	private bool isGUI_InGame;

	public bool debugBuild;

	public bool dontDestroyCore;

	public string nextSceneName;

	public string currentSceneName;

	public static bool admin;

	public static bool coreLoaded;

	public static bool firstTime;

	public string GAMEVERSION;

	public string lastPlayerIDGameMode;

	public bool lastGameMode0;

	public bool lastGameMode1;

	public bool lastGameMode2;

	public bool lastGameMode3;

	public bool lastGameMode4;

	public GameObject go;

	public GameObject modPanel;

	public GameObject modPanelCheath;

	public GameObject canvasClone;

	public GameObject posFixPrefab;

	public Health playerHealthScript;

	public GameObject controlObje;

	public Text providerPopUpInfoNickGir_NativeCanvasMetin;

	public GameObject providerPopUpInfoNickGir_NativeCanvas;

	public GameObject clickMouseButGO;

	public Animator goldGainedAnim;

	public Text goldText;

	public Text goldTextHUD;

	public Text gemTextHUD;

	public Text goldGainedText;

	public bool lobiActive;

	public GameObject lobiPanel;

	public GameObject chatPanel;

	public GameObject shopPanel;

	public GameObject buySuccess;

	public Text rankPointsInText;

	public Text socialKarakterChatCount;

	public Text socialKarakterTimeText;

	public Text socialKarakterExpTimer;

	public Text socialKarakterBonus1;

	public Text socialKarakterBonus2;

	public Text socialKarakterBonus3;

	public Text socialKarakterBonus4;

	public Text socialKarakterBonus5;

	public Text socialKarakterBonus6;

	public Text socialKarakterBonus7;

	public Text socialKarakterBonus8;

	public Text socialKarakterBonus9;

	public Text socialKarakterBonus10;

	public Text socialKarakterEncrypt;

	public Text socialPlayerBestStat;

	public Text socialPlayerBestStatGM;

	public Text socialPlayerMail;

	public Text socialPlayerGoldMail;

	public string BestStatScore;

	public string BestStatScoreGM;

	/// <summary>
	/// Update writes the change-weapon prompt text here just before starting that prompt's
	/// coroutine.
	/// </summary>
	public Text changeTutorInfoLabel;

	/// <summary>
	/// Latches the aim step so Update invokes FireTutorBaslat only once.
	/// </summary>
	public bool aimTutorActive;

	/// <summary>
	/// Set to false by TutorYenile when the tutorial restarts and to true when it is already done.
	/// Neither Update nor the coroutines here read it.
	/// </summary>
	public bool moveTutorEnded;

	public bool rotateTutorEnded;

	/// <summary>
	/// Set by the change and health steps and by completion. While true, the move, rotate, reload,
	/// aim, change and health branches of Update stay closed.
	/// </summary>
	public bool tutorWaiting;

	/// <summary>
	/// Touch-key panel shown by Awake on a scene's first load and by Update's move and rotate
	/// steps. It is hidden through the MobileKeysKapat invoke.
	/// </summary>
	public GameObject _mobileKeys;

	/// <summary>
	/// Tutorial text shown by Awake together with the touch keys on a scene's first load.
	/// </summary>
	public GameObject _tutorialText;

	public GameObject panelObje;

	public GameObject trackObje;

	public GameObject aimingObj;

	public GameObject StartMenu;

	public GameObject endPanel;

	public Text startDialogue;

	public Text endTextLifeTime;

	public Text endTextDeath;

	public Text endTextAssist;

	public Text endTextImpact;

	public Text endTextAward;

	public Text endTextHonorReward;

	public GameObject happyHourImage;

	public GameObject versionText;

	public GameObject NativeEnergy;

	public GameObject NativeEnergySpent;

	public Text energyBarText;

	public Text plusEnergy;

	public GameObject honorBarResetGO;

	public bool happyHour;

	public GameObject experienceMultiplier;

	public GameObject expLevelNGUI;

	public GameObject NGUILevelBar;

	public Text expLevelGained;

	public GameObject levelUPGO;

	public AudioClip levelUPSnd;

	public bool ihlaalHappyHourinTadini;

	public Text isimText;

	public Text nickGirText;

	public Text goldOrdersText;

	public Text gemOrdersText;

	public Text welcomeText;

	public Text nickMaxLengthInfoText;

	public Scoreboard scoreboardScript;

	public Color32 solNickLabelRenk0;

	public Color32 solNickLabelRenk1;

	public Color32 solNickLabelRenk2;

	public Color32 solNickLabelRenk3;

	public Color32 solNickLabelRenk4;

	public Color32 solNickLabelRenk5;

	public Color32 solNickLabelRenk6;

	public Color32 solNickLabelRenk7;

	public Color32 solNickLabelRenk8;

	public Color32 solNickLabelRenk9;

	public Color32 solNickLabelRenk10;

	public Color32 solNickLabelRenk11;

	public Color32 solNickLabelRenk12;

	public Color32 solNickLabelRenk13;

	public Color32 solNickLabelRenk14;

	public GameObject nickGirisiGO;

	public GameObject LobiRoom;

	public GameObject nonLoggedGO;

	public Text nonloggedGuestKasaText;

	public Text nonloggedGuestElmasText;

	public Text nonloggedGuestLevelText;

	public GameObject[] badgeGO;

	public GameObject nickPanel;

	public GameObject oyuncuHosgeldinGO;

	public GameObject oyuncuMorphseyleGO;

	public UIInput nickInput_Native;

	public UIInput nickInput_Game;

	public Text hataText;

	public Text dailyChestText;

	public bool recapDailyBonus;

	public bool recapHAppyHour;

	public bool canIDeadmatch;

	public bool facebookComplete;

	public bool witchMafCalisiyor;

	public Text bonusBaslikText;

	public Text bonusText;

	public Slider experienceSlider;

	public Text experienceBonus;

	public Text expBonus;

	public GameObject levelInfoGO0;

	public GameObject levelInfoGO1;

	public GameObject level10unifix;

	public Text allXPBonus;

	public Text pingInText;

	public Text gameTimeText;

	public Text connectionStateText;

	public Text gameSceneNameText;

	public Text debugText;

	public GameObject debugPanel;

	public Transform parentScoreboard0;

	public Transform parentScoreboard1;

	public GameObject llistItemPref;

	public GameObject listItemPref_NotMine;

	public GameObject minimapCamera;

	public GameObject menuGO;

	public RectTransform fireStickTransform;

	public WeaponManager weaponManager;

	public RectTransform AimSwitchImagePic;

	public Image exitCanvasImage;

	public Image exitCalOrBekleImage;

	public Image mobileAimDotImage;

	public Image mobileclickMouseButImage;

	public Image mobileAttackDotImage;

	public GameObject connectPanel;

	public bool moveTutorShow;

	public bool rotateTutorShow;

	public Text statusText;

	public GameObject subPanelLoading;

	public GameObject subPanelResult;

	public GameObject subPanelAltin_loading;

	public RectTransform aimPicsParent;

	public RectTransform healthBarUIBG;

	public GameObject native_respawnButton;

	/// <summary>
	/// Update hides this button on every frame while the spawn countdown runs, but never shows it
	/// again.
	/// </summary>
	public GameObject spectateActiveButton;

	public GameObject AimSwitchScrol;

	public GameObject nativeSliderScrol;

	public GameObject native_spawnStick;

	public Text nativeAimButtonText;

	public bool ArmorIsActive;

	/// <summary>
	/// When true, the next Update clears it and starts TutorYenile once.
	/// </summary>
	public bool firstTimeRun;

	public bool firstJoin;

	public string versionNumber;

	public string versionNumberLabel;

	public GameObject adminPanel;

	public GameObject adminButton;

	public Text changeGameModeText;

	public Text changeServerLabel;

	public MatchmakingLevelSelectMenu MMLS;

	public Text questNameText;

	public Text questGoldText;

	public Text questGemText;

	public Text userGold_AdminPanel;

	public Text userGem_AdminPanel;

	public Slider questSlider;

	public Slider questSliderGR;

	public Text questCharCount;

	public Text questUsernameLenght;

	public GameObject questUsernameINPUT;

	public Scrollbar scroll_0;

	public GameObject chatInputField;

	public Text chatContent;

	public Text chatCountText;

	public Text chatCountTextEmpty;

	public Scrollbar scroll_chat;

	public GameObject chatContentSpawn;

	public GameObject lobbyPanel;

	public GameObject MainMenu;

	public GameObject SettingsMenu;

	public bool mapVoteCheck;

	public GameObject messageItemPref;

	public GameObject admobGo;

	public Sprite noAdsSprite;

	public RectTransform canvas;

	public MobileJoystick_Remake aimJoystick;

	public MobileJoystick_Remake moveJoystick;

	public GameObject reconnectPanel;

	public Text reconnectPanel_Baslik;

	public Text reconnectPanel_Info;

	public bool happyHourTarihiBelirle;

	public GameObject happyHourCarpani0;

	public GameObject happyHourCarpani1;

	public GameObject happyHourCarpani2;

	public GameObject happyHourCarpani3;

	public GameObject happyHourCarpani4;

	public GameObject happyHourCarpani5;

	public GameObject happyHourCarpani6;

	public GameObject happyHourCarpani7;

	public Text happyHourTarih;

	public PlayerNetwork nw;

	public bool isMyPlayerViewIDDead;

	public MyPlayerSetup myPlayerSetup;

	public GameObject countDownText;

	public GameObject killsBoard;

	public Health myPlayersHealth;

	public Transform badgeContainer;

	public Image badgePrefab;

	public Sprite[] badges;

	public Sprite[] longBadges;

	public Sprite defaultBadgeTexture;

	public Text killsText;

	public Text assistsText;

	public Text deathsText;

	public Text impactScore;

	public Text playerNameText;

	public Text feedText;

	public Text youDiedText;

	public Text screenText;

	public GameObject respawnButton;

	public GameObject pauseMenu;

	public GameObject hitImage;

	public RawImage frameSmall;

	public RawImage frameBig;

	public Text border1;

	public Text border2;

	public Text border3;

	public Text border4;

	public RawImage brFrameSmall;

	public RawImage brFrameBig;

	public RawImage health;

	public RawImage healthFrame;

	public RawImage experience;

	public Text infoText;

	public Text notEnoughText;

	public Text bonusXP;

	public Text healerText;

	public Text SPowerText;

	public bool sGeldi;

	public bool AGeldi;

	public bool CGeldi;

	public bool donGeldi;

	public float rand0;

	public float rand1;

	public bool stormActive;

	public GameObject stormUI;

	public GameObject infoPanel;

	public GameObject damagePrefab;

	public Text _propertyName;

	public Text _propertyCost;

	public Text _propertyPower;

	public Image _propertyIcon;

	public Text gemText;

	public GameObject offlineProviderPanel;

	public Text offlineText;

	public Text uyariText;

	public Text errorText;

	public Button registerButton;

	public Sprite clickedSprite;

	public GameObject[] offlineGO;

	public bool registerPassword;

	public InputField registerNickInput;

	public bool loginPanelOpen;

	public GameObject loginPanel;

	public GameObject betaGO;

	public GameObject loginText;

	public GameObject loginButton;

	public InputField userNameInput;

	public InputField userPassInput;

	public bool regComplete;

	public GameObject vipPanel;

	public GameObject vipPanelShort;

	public Text cash_android_vipPanel;

	public Text gold_android_vipPanel;

	public Text expBonus_android_vipPanel;

	public Text restrictionEncrypt;

	public Text boldText0;

	public Text boldText1;

	public Text boldText2;

	public Text boldText3;

	public Text boldText4;

	public Text boldText5;

	public Text boldText6;

	public Text boldText7;

	public Text boldText8;

	public Text boldText9;

	public Text boldText10;

	public Text boldText11;

	public Text experienceText;

	public GameObject TabloText;

	public GameObject loginPanel_native;

	public InputField userNameInput_native;

	public InputField userPassInput_native;

	public bool regComplete_native;

	public GameObject playerListButton;

	public GameObject native_listItemPref;

	public GameObject pListPrefab;

	public GameObject pListPrefabEmpty;

	public GameObject pList0;

	public GameObject pList1;

	public GameObject pList2;

	public GameObject playerListName;

	public UIGrid NickGridNative0;

	public UIGrid NickGridNative1;

	public UIGrid NickGridNative2;

	public GameObject playerListNamePrefab;

	public GameObject playerListNamePrefabEmpty;

	public GameObject listItemPref_native_arkadasim;

	public Transform parentScoreboardNative;

	public Transform parentScoreboardNative0;

	public Transform parentScoreboardNative1;

	public GameObject native_listItemPref_empty;

	public Transform parentListEKLE;

	public GameObject lokalNickGO;

	public GameObject dizilmisPlayersGGO;

	public Text lokalListItemPref0;

	public Text lokalListItemPref1;

	public Text lokalListItemPref2;

	public Text lokalListItemPref3;

	public Text lokalListItemPref4;

	public Text lokalListItemPref5;

	public Text lokalListItemPref6;

	public Text lokalListItemPref7;

	public Text lokalListItemPref8;

	public Text lokalListItemPref9;

	public Text lokalListItemPref10;

	public Text lokalListItemPref11;

	public Text lokalListItemPref12;

	public Text lokalListItemPref13;

	public Text lokalListItemPref14;

	public Text lokalListItemPref15;

	public Text lokalListItemPref16;

	public Text lokalListItemPref17;

	public Text lokalListItemPref18;

	public Text lokalListItemPref19;

	public Text lokalListItemPref20;

	public Text native_listItemPref_countText;

	public Text native_listItemPref_empty_countText;

	public Text playersListCount;

	public Text playersListCount0;

	public Text playersListCount1;

	public Image listItemPref_countIMG0;

	public Image listItemPref_countIMG1;

	public Image listItemPref_countIMG2;

	public Image listItemPref_countIMG3;

	public Image listItemPref_countIMG4;

	public Image listItemPref_countIMG5;

	public Image listItemPref_countIMG6;

	public Image listItemPref_countIMG7;

	public Image listItemPref_countIMG8;

	public Image listItemPref_countIMG9;

	public Text RankPoint;

	public Image native_listItemPref_empty_IMG;

	public Sprite empty_red;

	public Sprite empty_blue;

	public Text feedbackText;

	private List<PlayerFeed__> pFeed;

	public GameObject damagePrefab_native;

	public GameObject damagePrefab_Hs_native;

	public GameObject damagePrefab_s_native;

	public GameObject widgetCanvas;

	public RawImage frameSmall_native;

	public RawImage frameBig_native;

	public RawImage brFrameSmall_native;

	public RawImage brFrameBig_native;

	public RawImage health_native;

	public RawImage healthFrame_native;

	public RawImage experience_native;

	public Text killsText_native;

	public Text assistsText_native;

	public Text deathsText_native;

	public Text ImpactScore_native;

	public Text feedText_native;

	public Text feedText1_widget;

	public Text playerNameText_native;

	public Text youDiedText_native;

	public Text screenText_native;

	public Text bonusXP_native;

	public Text armorText_native;

	public Text spectateText_native;

	public Text healthText_native;

	public Text healerText_native;

	public Text powerText_native;

	public Text timerText_native;

	public Text match30minText;

	public GameObject timeUpObjects;

	public GameObject timeLostObjects;

	public Text matchBitinceText;

	public Text deadMatchBitisText;

	public GameObject playerIdFML;

	public Text playerIdFML_Text;

	public Text gamemodeFML;

	public GameObject connectionFML;

	public Text generalInfo_native;

	public Text playerListInfo_native;

	public Text mvpInfo_native;

	public Text propertyName_native;

	public Text propertyCost_native;

	public Text propertyPower_native;

	public Text bloodTrail;

	public GameObject soundIcon0;

	public GameObject soundIcon1;

	public GameObject musicIcon0;

	public GameObject musicIcon1;

	public GameObject sABtn;

	public RectTransform boostParent;

	public Text menuPlayerNameText;

	public Text menuPlayerGoldText;

	public Text menuPlayerGemText;

	public Text menuPlayerGemText_nonlogged;

	public GameObject menuPlayerLevelBackObject;

	public Text menuPlayerLevelText;

	public UISlider menuPlayerLevelSlider;

	public Text menuPlayerCkText;

	public Text menuPlayerCwText;

	public Text menuPlayerAvgKillText;

	public Text menuPlayerAvgHSText;

	public Text menuPlayerAvgImpactText;

	public Text menuPlayerAvgAntiheroText;

	public Text menuPlayerAvgHorderText;

	public Text menuPlayerAvgCarrierText;

	public GameObject loginButton_native;

	public GameObject registerButton_native;

	public GameObject logoutButton_native;

	public GameObject regFrom_Native;

	public Text menuPlayerGId;

	public Text menuPlayerGIdName;

	public bool gMenuOpen;

	public GameObject gMenu;

	public GameObject gMenuBack;

	public Text resourcesReward;

	public Text honorMedalReward;

	public Text VIPgold;

	public Text VIPgem;

	public Text VIPxp;

	public Text goldOyunIciText;

	public bool calJoystick;

	public GameObject mapSelectionPanel_Android;

	public GameObject mapsListSelector;

	public GameObject mapSelectorPanel;

	public GameObject mapMaterials_Scroll;

	public GameObject itemMaterials_Scroll;

	public GameObject mapCategory_CTContainer;

	public GameObject mapCategory_ETContainer;

	public GameObject mapEvent_Selected;

	public GameObject mapEvent_Blade;

	public GameObject mapEvent_Tiger;

	public GameObject mapEvent_Steampunk;

	public GameObject raidMapSelection;

	public GameObject mini2DGameObj;

	public GameObject iMatSpawnGO;

	public GameObject iMatNameTextGO;

	public GameObject iMatSizeGO;

	public GameObject player_iMatShopParent;

	public Text nativeMessageText;

	public Text nativeMessageTimeText;

	private float messageTimer;

	private bool messageVisible;

	public RectTransform regPanel_Native;

	public bool isConnectionClosed;

	public Sprite spawnButton;

	public Sprite respawnButton_Native;

	public GameObject notConnectedGO;

	public Text aiPlayercountText;

	public Text gemPrice;

	public Text moneyPrice;

	public Text iosPrice;

	public Text header;

	public Text info;

	public Text header_Native;

	public Text info_Native;

	public GameObject vehicleImage;

	public GameObject giftImage;

	public GameObject reSpawnButton;

	public GameObject chooseHelicopter;

	public GameObject chooseTank;

	public GameObject helicopterView;

	public Text vehicleInfoText;

	public Text vehicleInfoLabel;

	public GameObject returnTanksButton;

	public GameObject tankIcon;

	public GameObject heliIcon;

	public GameObject tankItemsParent;

	public GameObject heliItemsParent;

	public Image vehicle_and_Mods;

	public Sprite tank_and_Mods0;

	public Sprite tank_and_Mods1;

	public Sprite tank_and_Mods2;

	public GameObject tankAvailGO;

	public GameObject heliAvailGO;

	public Text rewardText;

	public Text rewardText_Native;

	public bool isDead;

	public bool amIPlayerMaster;

	private bool isGUIActive;

	public float networkWaitingTimer;

	public bool firstJoined;

	public bool aFirstJoined;

	public int ngui_Holder;

	public GameObject watchVideoButton;

	public GameObject adviceForDoubleLoot_0;

	public GameObject adviceForDoubleLoot_1;

	public GameObject adviceForDoubleLoot_2;

	public bool lootDoubled;

	public GameObject respawnGUIObjects;

	public RectTransform respawnObjectsParrent;

	public Text scoreBoardCounter;

	public GameObject[] playerIcons;

	public GameObject[] teamIcons;

	public GameObject[] friendIcons;

	public Sprite[] playerLevelIcons;

	public Text newsTextUI_android_0;

	public Text newsTextUI_android_1;

	public Text droneTime;

	public GameObject droneIcon;

	public Text tutorialText;

	public Text tutorialMobileText;

	public GameObject tutorInfo;

	public Button healButton;

	public Text tutorInfotext;

	public GameObject healGO;

	public GameObject exitGameGO;

	public GameObject backHomeGO;

	public GameObject goldPanelGO;

	public Button menu_GameModes;

	public bool spectatorActive;

	public bool spawnIsActive;

	public GameObject currencyGO;

}
