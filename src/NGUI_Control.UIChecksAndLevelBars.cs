/*
 * Runs the HUD, the round-end screens, health and armor changes and the XP bar for NGUI_Control as
 * Unity coroutines. The periodic checks run one pass and then hand control onward: TimerCheck
 * starts ZamanKontrol and GeneralUICheck starts UIRESET, while the regeneration, blood-screen and
 * level-bar routines start a fresh copy of themselves to repeat. Health and armor live in the
 * local Photon player's custom properties "PlayerHP" and "PlayerArmor"; each routine reads the
 * value into the shared HP or ARMOR field, changes it, then writes it back. Both level-bar
 * routines read and modify the same baslangic, bitis, timer and maxlvlEXP fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using PlayerPrefs = WP8PlayerPrefs;

public partial class NGUI_Control : MonoBehaviour
{
	public IEnumerator TimerCheck()
	{
		while (true)
		{
			// Below 3 seconds of round time a tick sound plays and the hand-off waits a further
			// 0.9s, so each pass lasts about 1.0s instead of 0.1s.
			if (rc.currentRoundTime < 3f)
			{
				SoundController.Static.PlayTime();
				yield return new WaitForSeconds(0.9f);
			}
			yield return new WaitForSeconds(0.1f);
			// The loop body runs once; repetition depends on ZamanKontrol, which is started here
			// before this coroutine ends.
			StartCoroutine(ZamanKontrol());
			yield break;
		}
	}

	public IEnumerator GeneralUICheck()
	{
		while (true)
		{
			if (rc.currentGameMode == "TDM")
			{
				// In ghost mode the two score labels show the ghost kill and death counts, swapped
				// by ghostTeamID so that team 0 sees kills on label A and any other team sees them
				// on label B.
				if (ghostMode)
				{
					if (Spawner.Static.ghostTeamID == 0)
					{
						scoreLabel_A.text = string.Concat(string.Empty, Spawner.Static.ghostKill);
						scoreLabel_B.text = string.Concat(string.Empty, Spawner.Static.ghostDeath);
						timeLabel.text = string.Concat(string.Empty, rc.roundTimeString);
					}
					else
					{
						scoreLabel_A.text = string.Concat(string.Empty, Spawner.Static.ghostDeath);
						scoreLabel_B.text = string.Concat(string.Empty, Spawner.Static.ghostKill);
						timeLabel.text = string.Concat(string.Empty, rc.roundTimeString);
					}
				}
				else
				{
					scoreLabel_A.text = string.Concat(string.Empty, rc.teamAScore.ToString());
					scoreLabel_B.text = string.Concat(string.Empty, rc.teamBScore.ToString());
					timeLabel.text = string.Concat(string.Empty, rc.roundTimeString);
				}
			}
			if (rc.currentGameMode == "FFA")
			{
				timeLabel.text = string.Concat(string.Empty, rc.roundTimeString);
			}
			// HP and armor are shown against a fixed scale of 1000, so 500 HP puts the slider at
			// 0.5; a dead or missing player blanks every stat readout.
			if ((bool)rc.ourPlayer && !rc.ourPlayer.playerKilled)
			{
				hpText.text = string.Concat(rc.currentHP.ToString(), string.Empty);
				hpSlider.value = rc.currentHP / 1000f;
				armorText.text = string.Concat(rc.currentArmor.ToString(), string.Empty);
				armorSlider.value = rc.currentArmor / 1000f;
				if ((bool)rc.ourPlayer.playerWeapons.currentSelectedWeapon)
				{
					WeaponAndAmmoText.text = string.Concat(rc.ourPlayer.playerWeapons.currentSelectedWeapon.wSettings.bulletsPerClip.ToString(), " / ", rc.ourPlayer.playerWeapons.currentSelectedWeapon.wSettings.reserveBullets.ToString());
					// An empty clip sets the mobile reload flag, and an empty reserve as well
					// increments switchWeaponIndex on every pass where both counts stay zero.
					if (rc.ourPlayer.playerWeapons.currentSelectedWeapon.wSettings.bulletsPerClip == 0)
					{
						GameSettings.mobileReloading = true;
						if (rc.ourPlayer.playerWeapons.currentSelectedWeapon.wSettings.reserveBullets == 0)
						{
							GameSettings.switchWeaponIndex++;
							Debug.Log("SilahDegisti");
						}
					}
				}
				else
				{
					WeaponAndAmmoText.text = string.Empty;
				}
			}
			else
			{
				hpSlider.value = 0f;
				hpText.text = string.Empty;
				armorSlider.value = 0f;
				armorText.text = string.Empty;
				WeaponAndAmmoText.text = string.Empty;
			}
			if (!odulKazandiMi)
			{
				if (rc.currentGameMode == "TDM")
				{
					respawnTimeText_TDM_End.text = string.Concat((int)rc.currentRoundTime, " Sec.");
					// Status 1 and status 2 each show victory only to the team with the matching
					// number (ourTeam 1 or 2) and defeat to everyone else, setting victoryState 1
					// or 2 before SonucAnnouncer runs; status 3 is a draw with victoryState 3.
					if (rc.currentGameStatus == 1)
					{
						coinTotalGO.SetActive(true);
						canvasObje.SetActive(false);
						killCamGO.SetActive(false);
						PanelTDM.SetActive(true);
						if (GameSettings.ourTeam == 1)
						{
							victoryState = 1;
							victoryGO.SetActive(true);
							defeatGO.SetActive(false);
							drawGO.SetActive(false);
							SonucAnnouncer();
						}
						else
						{
							victoryState = 2;
							victoryGO.SetActive(false);
							drawGO.SetActive(false);
							defeatGO.SetActive(true);
							SonucAnnouncer();
						}
					}
					if (rc.currentGameStatus == 2)
					{
						coinTotalGO.SetActive(true);
						canvasObje.SetActive(false);
						killCamGO.SetActive(false);
						PanelTDM.SetActive(true);
						if (GameSettings.ourTeam == 2)
						{
							drawGO.SetActive(false);
							victoryGO.SetActive(true);
							defeatGO.SetActive(false);
							victoryState = 1;
							SonucAnnouncer();
						}
						else
						{
							victoryState = 2;
							SonucAnnouncer();
							victoryGO.SetActive(false);
							defeatGO.SetActive(true);
							drawGO.SetActive(false);
						}
					}
					if (rc.currentGameStatus == 3)
					{
						victoryGO.SetActive(false);
						defeatGO.SetActive(false);
						drawGO.SetActive(true);
						coinTotalGO.SetActive(true);
						victoryState = 3;
						SonucAnnouncer();
						canvasObje.SetActive(false);
						killCamGO.SetActive(false);
						PanelTDM.SetActive(true);
						odulKazandiMi = false;
					}
					// Status 0 keeps the in-round buttons; any other status swaps in the
					// end-of-round buttons and hides their "Share" child if one exists.
					if (rc.currentGameStatus == 0)
					{
						butonlar.SetActive(true);
						butonlarEnd.SetActive(false);
						victoryGO.SetActive(false);
						defeatGO.SetActive(false);
						drawGO.SetActive(false);
					}
					else
					{
						inGamePanel.SetActive(false);
						particleCamera.enabled = true;
						butonlar.SetActive(false);
						butonlarEnd.SetActive(true);
						if (butonlarEnd.transform.FindChild("Share") != null)
						{
							butonlarEnd.transform.FindChild("Share").gameObject.SetActive(false);
						}
					}
				}
				if (rc.currentGameMode == "FFA")
				{
					// In FFA only status 3 opens the scoreboard, while every non-zero status
					// switches to the end buttons.
					if (rc.currentGameStatus == 3)
					{
						canvasObje.SetActive(false);
						scoreboardPanelFFA.SetActive(true);
					}
					if (rc.currentGameStatus == 0)
					{
						butonlar.SetActive(true);
						butonlarEnd.SetActive(false);
					}
					else
					{
						inGamePanel.SetActive(false);
						butonlar.SetActive(false);
						butonlarEnd.SetActive(true);
						if (butonlarEnd.transform.FindChild("Share") != null)
						{
							butonlarEnd.transform.FindChild("Share").gameObject.SetActive(false);
						}
					}
				}
			}
			else
			{
				PanelTDM.SetActive(false);
				scoreboardPanelFFA.SetActive(false);
			}
			// This runs after the round-end block, so while canvasObje is still active it
			// overrides that block by turning the particle camera off and closing both
			// scoreboards.
			if (canvasObje.activeInHierarchy)
			{
				particleCamera.enabled = false;
				rc.showScoreBoard = false;
				scoreboardPanelFFA.SetActive(false);
				PanelTDM.SetActive(false);
			}
			else
			{
				particleCamera.enabled = true;
				coinTotalGO.SetActive(true);
			}
			yield return new WaitForSeconds(0.1f);
			StartCoroutine(UIRESET());
			yield break;
		}
	}

	public IEnumerator ChatCheckertime()
	{
		// Only raises the update flag and waits for the end of the frame; nothing runs after the
		// wait.
		GameSettings.updateChatMessages = true;
		yield return new WaitForEndOfFrame();
	}

	private IEnumerator HealthGelenPaketHareketi()
	{
		// The health button is hidden before the effect plays once no health boxes remain (count
		// below 1).
		if (toplamCanKutusu < 1)
		{
			healthButtonGO.SetActive(false);
		}
		ParticleManager.Static.PlayRecoveryParticles();
		// Up to five ticks one second apart, each adding 200 to the HP read back from the player
		// property. From 500 HP the ticks give 700, 900 and then 1100, which is clamped to 1000
		// and ends the loop early.
		for (int i = 0; i < 5; i++)
		{
			hpEffect.SetActive(true);
			hpEffectTweenAlpha.ResetToBeginning();
			hpEffectTweenAlpha.enabled = true;
			SoundController.Static.PlayHealth();
			HP = (int)PhotonNetwork.player.CustomProperties["PlayerHP"];
			HP += 200;
			Hashtable hashtable = new Hashtable();
			hashtable.Add("PlayerHP", HP);
			PhotonNetwork.player.SetCustomProperties(hashtable);
			// On crossing 1000 the uncapped sum has already been published, so the capped value is
			// sent straight after it.
			if (HP >= 1000)
			{
				hpEffect.SetActive(false);
				HP = 1000;
				Hashtable capped = new Hashtable();
				capped.Add("PlayerHP", HP);
				PhotonNetwork.player.SetCustomProperties(capped);
				hpEffect.SetActive(false);
				ParticleManager.Static.recoveryGO.SetActive(false);
				yield break;
			}
			yield return new WaitForSeconds(1f);
			hpEffect.SetActive(false);
		}
		ParticleManager.Static.recoveryGO.SetActive(false);
	}

	private IEnumerator HealthVampirePaketHareketi(int gelenCan)
	{
		HP = (int)PhotonNetwork.player.CustomProperties["PlayerHP"];
		// Does nothing when HP is already 1000 or more. Otherwise gelenCan is added and clamped,
		// so 950 + 120 gives 1000.
		if (HP < 1000)
		{
			hpVampireEffect.SetActive(true);
			hpVampireTweenAlpha.ResetToBeginning();
			hpVampireTweenAlpha.enabled = true;
			HP += gelenCan;
			if (HP >= 1000)
			{
				hpEffect.SetActive(false);
				HP = 1000;
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerHP", HP);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				hpVampireEffect.SetActive(false);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerHP", HP);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				yield return new WaitForSeconds(0.7f);
				hpVampireEffect.SetActive(false);
			}
		}
	}

	private IEnumerator ArmorVampirePaketHareketi(int gelenArmor)
	{
		ARMOR = (int)PhotonNetwork.player.CustomProperties["PlayerArmor"];
		// Same pattern as the health version but bounded by maxArmor instead of 1000.
		if (ARMOR < maxArmor)
		{
			armorVampireEffect.SetActive(true);
			armorVampireTweenAlpha.ResetToBeginning();
			armorVampireTweenAlpha.enabled = true;
			ARMOR += gelenArmor;
			if (ARMOR >= maxArmor)
			{
				hpEffect.SetActive(false);
				ARMOR = maxArmor;
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerArmor", ARMOR);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				armorVampireEffect.SetActive(false);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerArmor", ARMOR);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				yield return new WaitForSeconds(0.7f);
				armorVampireEffect.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Each cycle waits 0.7s and, when the flag is set and 0 &lt; HP &lt; 1000, adds 25 HP clamped
	/// to 1000, so an active cycle lasts about 1.0s on either branch. Zero HP is excluded, so a
	/// dead player is not healed.
	/// </summary>
	public IEnumerator HealthRegeneretion()
	{
		yield return new WaitForSeconds(0.7f);
		if (healGenerationAktif)
		{
			HP = (int)PhotonNetwork.player.CustomProperties["PlayerHP"];
			if (HP < 1000 && HP > 0)
			{
				canDoldurEffect.SetActive(true);
				yield return new WaitForSeconds(0.15f);
				HP = Mathf.Min(HP + 25, 1000);
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerHP", HP);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				canDoldurEffect.SetActive(false);
				yield return new WaitForSeconds(0.15f);
			}
			else
			{
				yield return new WaitForSeconds(0.3f);
			}
		}
		// Repeats by starting a new copy of itself, so one running instance continues for as long
		// as this MonoBehaviour keeps running coroutines.
		StartCoroutine(HealthRegeneretion());
	}

	public IEnumerator ArmorRegeneretion()
	{
		yield return new WaitForSeconds(0.7f);
		if (armorRegenenerationAktif)
		{
			ARMOR = (int)PhotonNetwork.player.CustomProperties["PlayerArmor"];
			// Unlike health there is no lower bound and no extra wait, so at full armor a cycle
			// lasts only 0.7s.
			if (ARMOR < maxArmor)
			{
				armorRegeneretionEffect.SetActive(true);
				yield return new WaitForSeconds(0.15f);
				ARMOR = Mathf.Min(ARMOR + 25, maxArmor);
				Hashtable hashtable = new Hashtable();
				hashtable.Add("PlayerArmor", ARMOR);
				PhotonNetwork.player.SetCustomProperties(hashtable);
				armorRegeneretionEffect.SetActive(false);
				yield return new WaitForSeconds(0.15f);
			}
		}
		StartCoroutine(ArmorRegeneretion());
	}

	public IEnumerator EkranKanEffectCheck()
	{
		yield return new WaitForSeconds(0.5f);
		HP = (int)PhotonNetwork.player.CustomProperties["PlayerHP"];
		// The flag makes KanEffectGoster run once on dropping below 500 HP rather than every
		// second; at 500 or above KanEffectKapat is called on every check.
		if (HP < 500 && !kanEffectEkranAktif)
		{
			kanEffectEkranAktif = true;
			KanEffectGoster();
		}
		else if (HP >= 500)
		{
			KanEffectKapat();
			kanEffectEkranAktif = false;
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(EkranKanEffectCheck());
	}

	public IEnumerator StartLevelBar()
	{
		// The 1s delay and the travel tween happen only on the first call, because resetBar is
		// cleared before the recursive calls.
		if (resetBar)
		{
			yield return new WaitForSeconds(1f);
			resetBar = false;
			xpGidenGo.SetActive(true);
			xpGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
			xpGidenGo.GetComponent<TweenPosition>().enabled = true;
		}
		// timer is never reset here and is used directly as the Lerp factor, so once it reaches 1
		// baslangic equals bitis exactly and the recursion stops. Steps run about every 0.05s.
		timer += Time.deltaTime;
		baslangic = Mathf.Lerp(baslangic, bitis, timer);
		levelSlider.value = baslangic / maxlvlEXP;
		expEffect.SetActive(!expEffect.activeInHierarchy);
		expLevel.text = string.Concat((int)baslangic, "/", maxlvlEXP);
		// Any fill of 99% or more counts as a level. With maxlvlEXP 1000 and bitis 1300 the carry
		// is 300, and the bar restarts from 0 toward 300 against the new max of playerLevel *
		// xpArtis + originXp.
		if (levelSlider.value >= 0.99f)
		{
			playerLevel++;
			// The fully qualified UnityEngine.PlayerPrefs is used here, not the WP8PlayerPrefs
			// alias declared at the top of the file.
			UnityEngine.PlayerPrefs.SetInt("PlayerLVL", playerLevel);
			gelenXp = bitis % maxlvlEXP;
			UnityEngine.PlayerPrefs.SetFloat("PlayerXP", gelenXp);
			playerLevelText.text = string.Concat("等级 ", UnityEngine.PlayerPrefs.GetInt("PlayerLVL", 1));
			baslangic = 0f;
			bitis = gelenXp;
			maxlvlEXP = playerLevel * xpArtis + originXp;
			LvlUP();
		}
		if (baslangic == bitis)
		{
			xpGidenGo.SetActive(false);
			expEffect.SetActive(false);
		}
		else
		{
			yield return new WaitForSeconds(0.05f);
			StartCoroutine(StartLevelBar());
		}
	}

	/// <summary>
	/// Mirrors StartLevelBar with its own travelling object, but the carry-over after a level is
	/// computed from gelenXp plus toplananXp rather than from bitis.
	/// </summary>
	public IEnumerator StartLevelBarDouble()
	{
		if (resetBar)
		{
			yield return new WaitForSeconds(1f);
			resetBar = false;
			doubleXpGidenGo.SetActive(true);
			doubleXpGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
			doubleXpGidenGo.GetComponent<TweenPosition>().enabled = true;
		}
		timer += Time.deltaTime;
		baslangic = Mathf.Lerp(baslangic, bitis, timer);
		expLevel.text = string.Concat((int)baslangic, "/", maxlvlEXP);
		levelSlider.value = baslangic / maxlvlEXP;
		expEffect.SetActive(!expEffect.activeInHierarchy);
		if (levelSlider.value >= 0.99f)
		{
			playerLevel++;
			UnityEngine.PlayerPrefs.SetInt("PlayerLVL", playerLevel);
			// For example, gelenXp 200 plus toplananXp 900 against a 1000 max carries 100 into the
			// next level.
			gelenXp = (gelenXp + (float)toplananXp) % maxlvlEXP;
			UnityEngine.PlayerPrefs.SetFloat("PlayerXP", gelenXp);
			playerLevelText.text = string.Concat("等级 ", UnityEngine.PlayerPrefs.GetInt("PlayerLVL", 1));
			baslangic = 0f;
			bitis = gelenXp;
			maxlvlEXP = playerLevel * xpArtis + originXp;
			LvlUP();
		}
		if (baslangic == bitis)
		{
			doubleXpGidenGo.SetActive(false);
			expEffect.SetActive(false);
		}
		else
		{
			yield return new WaitForSeconds(0.05f);
			StartCoroutine(StartLevelBarDouble());
		}
	}
}
