/*
 * Runs the in-match touch HUD as a partial NGUI MonoBehaviour: button handlers turn taps into
 * GameSettings input flags, tutorial step flags and calls on rc, which TeamA fetches as a
 * RoomController, while coroutines play timed effects such as the health and armour pop-ups, the
 * round countdown and rank star changes. Shared state lives in the class's fields, among them
 * toplamCanKutusu, the *TutorEnded flags, ghostPlayerTeamInt and the rank counters, and most
 * handlers expect rc and rc.ourPlayer to be set already. TeamA, TeamB and FFF_Join prepare a
 * respawn, and SpawnPlayerNGUI_REPLAY stops pending respawn coroutines before it spawns. The
 * countdown ends through WinDetector, and SonucAnnouncer turns victoryState into PlayerPrefs stats
 * and rank changes. Values other clients need travel as Photon custom properties on the room and
 * on the local player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Hellmade.Sound;
using Mad2Vibration;
using UnityEngine;

public partial class NGUI_Control : MonoBehaviour
{
    /// <summary>
    /// BotCheck reads this string's Length: an empty string skips its fade, and a null value makes
    /// BotCheck throw when it reaches the loop test.
    /// </summary>
    string scoreboardPlayerUsername0;

    public GameObject scoreboardChatGO;

    /// <summary>
    /// Both timer labels always receive the same text, so either one can be removed from the layout
    /// without touching the countdown.
    /// </summary>
    public UILabel timeText;
    public UILabel timeText2;
    /// <summary>
    /// Text shown by both timer labels; ZamanKontrol writes "0" here once the countdown has run
    /// out.
    /// </summary>
    string dateTime;
    /// <summary>
    /// Seconds left in the countdown, rewritten by ZamanKontrol on each one-second tick, for
    /// example 180, then 179, and so on.
    /// </summary>
    int storedTime;

    /// <summary>
    /// The health pop-up object must carry TweenScale, TweenColor, TweenPosition and TweenAlpha,
    /// because CanVerStart and VampireCanVer fetch all four with GetComponent and would throw if
    /// one were missing.
    /// </summary>
    public GameObject healthIndicatorGO;
    public UILabel healthIndicatorLabel;
    public UISprite healthIndicatorAC;
    public UIToggle healthIndicatorMove;

    /// <summary>
    /// VampireArmorVer sets this slider to armor * 0.01, so armor 0 to 100 fills it from 0 to 1;
    /// for example, armor 60 gives 0.6.
    /// </summary>
    public UISlider armorBar;
    /// <summary>
    /// Like the health pop-up, this object needs all four tween components that VampireArmorVer
    /// restarts.
    /// </summary>
    public GameObject armorIndicatorGO;
    public UILabel armorIndicatorLabel;
    public UISprite armorIndicatorAC;
    public UIToggle armorIndicatorMove;

    /// <summary>
    /// Returns the player to play from the result or respawn screens: it hides those panels, shows
    /// the in-game HUD and replays the scoreboard scale tween, then spawns on a team.
    /// </summary>
    public void SpawnPlayerNGUI_REPLAY()
    {
        SoundController.Static.BackgroundMusic_Singleplayer(false);
        SelectWeaponOnInventory();
        // Stop any running native screen and both forced-respawn coroutines before spawning.
        // Otherwise they could fire again after the player is already back in play.
        if (nativeCoroutineActive)
            StopCoroutine(_NativeEkran);
        
        // Clears this flag on rc before the new spawn, so the round-reset state starts fresh for
        // this life.
        rc.resetledi = false;
        scoreboardPanelFFA.SetActive(false);
        inGamePanel.SetActive(true);
        canvasObje.SetActive(true);
        PanelTDM.SetActive(false);
        killCamGO.SetActive(false);
        PanelTDMscoreboard.SetActive(true);
        // The tween rewinds before it is enabled, so the scoreboard scale animation always plays
        // from its first frame, even if it was left finished or halfway.
        tdmScoreboard_TweenScale.ResetToBeginning();
        tdmScoreboard_TweenScale.enabled = true;
        nativeEkrani.SetActive(false);
        AdmobManager.Instance.RefreshBanner();
        PanelTDMresualt.SetActive(false);
        SoundController.Static.PlayClickSound();
        // Each flag is cleared together with its coroutine, so a later call never tries to stop a
        // coroutine that has already been stopped.
        if (zorunluSpawnAktif)
        {
            StopCoroutine(_zorunluSpawn);
            zorunluSpawnAktif = false;
        }
        if (skip)
        {
            StopCoroutine(_zorunluSpawnSkip);
            skip = false;
        }
        // Hides the spawn buttons so a second tap cannot start another spawn while this one is
        // under way.
        SpawnButtonlariniKapat();
        // The tutorial respawns at once, with a wait of 0; normal play waits 2 before respawning.
        if (tutorActive)
            rc.waitBeforeRespawn = 0;
        else
            rc.waitBeforeRespawn = 2;
        // In ghost mode the team comes from ghostPlayerTeamInt, which TeamA sets to 1 and TeamB to
        // 2. Otherwise the "Team" custom property is unboxed to int, so it must already be set on
        // the local player as an int, or the cast throws.
        if (!ghostMode)        
            rc.SpawnPlayer((int)PhotonNetwork.player.CustomProperties["Team"]);
        else
            rc.SpawnPlayer(ghostPlayerTeamInt);        
    }

    /// <summary>
    /// Refreshes the health-kit counter and, in a nation fight, fills both team names and flag
    /// sprites from ulkeInfo, putting the local player's country on their own side.
    /// </summary>
    public void UlkeIsimUpdate() 
    {
        // Writes the bare count here, while CanVer and CanKutusuReset put a "+" before it.
        healthKalanLabel.text = string.Empty + toplamCanKutusu;
        if (rc.nationFight == true)
        {
            scoreboardPanelFFA.SetActive(false);
            teamASpriteInGame.SetActive(true);
            teamBSpriteScoreInGame.SetActive(true);
            // Both indices come from PlayerPrefs and default to 0. They index ulkeInfo.name and
            // ulkeInfo.spriteName directly, so a stored value outside those arrays throws.
            ulkeInt = PlayerPrefs.GetInt("UlkeInt", 0);
            rakipUlkeInt = PlayerPrefs.GetInt("GelenUlke", 0);
            playerTeam = (int)PhotonNetwork.player.CustomProperties["Team"];
            // On team 1 the player's own country fills the A slots and the rival's country fills
            // the B slots. Any other team value swaps them, so the player's country lands on the B
            // side.
            if (playerTeam == 1)
            {
                teamAtext.text = string.Empty + ulkeInfo.name[ulkeInt];
                teamASprite.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[ulkeInt];
                teamBtext.text = string.Empty + ulkeInfo.name[rakipUlkeInt];
                teamBSprite.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[rakipUlkeInt];
                teamASpriteInGame.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[ulkeInt];
                teamBSpriteScoreInGame.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[rakipUlkeInt];
            }
            else
            {
                teamAtext.text = string.Empty + ulkeInfo.name[rakipUlkeInt];
                teamASprite.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[rakipUlkeInt];
                teamBtext.text = string.Empty + ulkeInfo.name[ulkeInt];
                teamBSprite.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[ulkeInt];
                teamASpriteInGame.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[rakipUlkeInt];
                teamBSpriteScoreInGame.GetComponent<UISprite>().spriteName = ulkeInfo.spriteName[ulkeInt];
            }
        }
    }

    /// <summary>
    /// The while body ends in yield break, so it runs at most once: if the username is non-empty,
    /// the indicator fades from alpha 1 in ten steps of 0.1, one every 0.05 s, about half a second
    /// in all.
    /// </summary>
    private IEnumerator BotCheck()
    {
        int i = 0;
        while (i < scoreboardPlayerUsername0.Length)
        {
            indicatorSprite.alpha = 1f;
            for (int j = 0; j < 10; j++)
            {
                yield return new WaitForSeconds(0.05f);
                indicatorSprite.alpha = indicatorSprite.alpha - 0.1f;
            }
            yield break;
        }
    }

    /// <summary>
    /// Picks the report row by reportID (0, 1 or 2; other values do nothing) and shows only the
    /// weapon object whose index equals weaponID. For example, reportID 1 with weaponID 2 turns on
    /// kullanilanSilahNGUI1[2] and turns off every other entry in that row; a weaponID outside the
    /// array hides the whole row.
    /// </summary>
    private void FindUsedWeaponForReport(int reportID, int weaponID)
    {
        if (reportID == 0)
        {
            for (int i = 0; i < kullanilanSilahNGUI0.Length; i++)
            {
                if (weaponID == i)
                    kullanilanSilahNGUI0[i].SetActive(true);
                else
                    kullanilanSilahNGUI0[i].SetActive(false);
            }
        }
        else
        {        
            if (reportID == 1)
            {
                for (int i = 0; i < kullanilanSilahNGUI1.Length; i++)
                {
                    if (weaponID == i)
                        kullanilanSilahNGUI1[i].SetActive(true);
                    else
                        kullanilanSilahNGUI1[i].SetActive(false);
                }
            }
            else
            {
                if (reportID == 2)
                {
                    for (int i = 0; i < kullanilanSilahNGUI2.Length; i++)
                    {
                        if (weaponID == i)
                            kullanilanSilahNGUI2[i].SetActive(true);
                        else
                            kullanilanSilahNGUI2[i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows a row's streak badge only for counts above 1: a count of 3 shows "3", while 0 or 1
    /// hides the badge. A reportID other than 0, 1 or 2 changes nothing.
    /// </summary>
    private void StrikeForReport(int reportID, int strikeCount)
    {
        if (reportID == 0)
        {
            if (strikeCount > 1)
            {
                strikeGO[0].SetActive(true);
                strikeLabel[0].text = string.Empty + strikeCount;
            }
            else
            {
                strikeGO[0].SetActive(false);
            }
        }
        else
        {
            if (reportID == 1)
            {
                if (strikeCount > 1)
                {
                    strikeGO[1].SetActive(true);
                    strikeLabel[1].text = string.Empty + strikeCount;
                }
                else
                {
                    strikeGO[1].SetActive(false);
                }
            }
            else
            {
                if (reportID == 2)
                {
                    if (strikeCount > 1)
                    {
                        strikeGO[2].SetActive(true);
                        strikeLabel[2].text = string.Empty + strikeCount;
                    }
                    else
                    {
                        strikeGO[2].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides the chat overlay 4 seconds after TeamChat or SendChat. Each call starts its own timer.
    /// </summary>
    private IEnumerator ClearChat()
    {
        yield return new WaitForSeconds(4f);
        scoreboardChatGO.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Counts down from rc.roundEndTime once per second, storing the seconds left in storedTime.
    /// For example, 180 gives 180 ticks of about one second each; then both labels show "0" and
    /// WinDetector is called through Static. A starting value of 0 or less skips the loop and goes
    /// straight to the end of the round.
    /// </summary>
    private IEnumerator ZamanKontrol()
    {
        int i = rc.roundEndTime;
        while (i > 0)
        {
            storedTime = i;
            timeText.text = dateTime;
            timeText2.text = dateTime;
            // On each tick, only the master client writes rc.roundEndTime to the room property
            // "ZamanDegeri"; the other clients just update their labels.
            if (PhotonNetwork.isMasterClient)
            {
                ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable();
                ht.Add("ZamanDegeri", rc.roundEndTime);
                PhotonNetwork.room.SetCustomProperties(ht, null, false);
            }
            yield return new WaitForSeconds(1f);
            i--;
        }
        dateTime = string.Empty + 0;
        timeText.text = dateTime;
        timeText2.text = dateTime;
        Static.WinDetector();
        yield break;
    }

    /// <summary>
    /// The sonucAnnouncerAktif flag lets this run once per result. The flag is cleared at the end,
    /// so a second call does nothing until something sets it again.
    /// </summary>
    public void SonucAnnouncer()
    {
        if (sonucAnnouncerAktif)
        {
            // Respawn coroutines are shut down first, so no forced spawn can fire over the result
            // screen.
            Static.ZorunluSpawnlariKapat();
            PanelTDMscoreboard.SetActive(true);
            scoreboardBack_Ingame.SetActive(false);
            settingsEkrani.SetActive(false);
            // victoryState 1 adds to Win_Stat, 2 to Lose_Stat and 3 to Draw_Stat, each a read, add
            // one, write cycle; for example, a stored 7 becomes 8. Any other value records nothing
            // but still clears the flag and starts ResultGoster.
            if (victoryState == 1)
            {
                // Ranked games pass StartRankSystem the pairs (true, true), (true, false) and
                // (false, false) for states 1, 2 and 3 respectively.
                if (rankedGame)
                {
                    StartRankSystem(true, true);
                }
                // Only state 1 reports to QuestController, with the current mapIndex, and plays
                // the confetti.
                QuestController.instance.WinEkle(mapIndex);
                totalWin = PlayerPrefs.GetInt("Win_Stat", 0);
                totalWin += 1;
                PlayerPrefs.SetInt("Win_Stat", totalWin);
                SoundController.Static.PlayVictory();
                ParticleManager.Static.PlayConfetti();
            }
            else if (victoryState == 2)
            {
                if (rankedGame)
                {
                    StartRankSystem(true, false);
                }
                totalLose = PlayerPrefs.GetInt("Lose_Stat", 0);
                totalLose += 1;
                PlayerPrefs.SetInt("Lose_Stat", totalLose);
                SoundController.Static.PlayDefeat();
            }
            else
            {
                if (victoryState == 3)
                {
                    if (rankedGame)
                    {
                        StartRankSystem(false, false);
                    }
                    totalDraw = PlayerPrefs.GetInt("Draw_Stat", 0);
                    totalDraw += 1;
                    PlayerPrefs.SetInt("Draw_Stat", totalDraw);
                    SoundController.Static.PlayDraw();
                }
            }
            sonucAnnouncerAktif = false;
            // The announced result goes on to the result screen with its reward table.
            StartCoroutine(ResultGoster());
        }
    }

    /// <summary>
    /// Applies the stored control settings: the fire-mode option and the saved world position of
    /// each on-screen button.
    /// </summary>
    public void KontrolLoad()
    {
        // A FireOption of 0, or no saved value, means auto fire, so the fire button is hidden; any
        // other stored value shows it.
        autoFire = (PlayerPrefs.GetInt("FireOption", 0) == 0) ? true : false;
        if (autoFire == false)
        {
            fireButtonGO.SetActive(true);
        }
        else
        {
            fireButtonGO.SetActive(false);
        }
        // Every coordinate defaults to 0, so a button whose position was never saved is placed at
        // (0, 0, 0). The keys must match the ones the layout editor writes exactly, including the
        // lower-case jump keys.
        float fireX = PlayerPrefs.GetFloat("FireX", 0f);
        float fireY = PlayerPrefs.GetFloat("FireY", 0f);
        float fireZ = PlayerPrefs.GetFloat("FireZ", 0f);
        float aimX = PlayerPrefs.GetFloat("AimX", 0f);
        float aimY = PlayerPrefs.GetFloat("AimY", 0f);
        float aimZ = PlayerPrefs.GetFloat("AimZ", 0f);
        float reloadX = PlayerPrefs.GetFloat("ReloadX", 0f);
        float reloadY = PlayerPrefs.GetFloat("ReloadY", 0f);
        float reloadZ = PlayerPrefs.GetFloat("ReloadZ", 0f);
        float weaponX = PlayerPrefs.GetFloat("WeaponX", 0f);
        float weaponY = PlayerPrefs.GetFloat("WeaponY", 0f);
        float weaponZ = PlayerPrefs.GetFloat("WeaponZ", 0f);
        float jumpX = PlayerPrefs.GetFloat("jumpX", 0f);
        float jumpY = PlayerPrefs.GetFloat("jumpY", 0f);
        float jumpZ = PlayerPrefs.GetFloat("jumpZ", 0f);
        float healthX = PlayerPrefs.GetFloat("HealthX", 0f);
        float healthY = PlayerPrefs.GetFloat("HealthY", 0f);
        float healthZ = PlayerPrefs.GetFloat("HealthZ", 0f);
        fireButton.transform.transform.position = new Vector3(fireX, fireY, fireZ);
        aimButton.transform.transform.position = new Vector3(aimX, aimY, aimZ);
        reloadButton.transform.transform.position = new Vector3(reloadX, reloadY, reloadZ);
        weaponButton.transform.transform.position = new Vector3(weaponX, weaponY, weaponZ);
        jumpButton.transform.transform.position = new Vector3(jumpX, jumpY, jumpZ);
        healthButton.transform.position = new Vector3(healthX, healthY, healthZ);
    }

    /// <summary>
    /// Uses one health kit: it ends the health tutorial step the first time, plays the recovery
    /// particle, lowers toplamCanKutusu by one and updates the counter, then leaves the actual
    /// healing to CanVerStart.
    /// </summary>
    public void CanVer()
    {
        if (tutorActive)
        {
            if (!healthTutorEnded)
            {
                HealthTutorBitir();
                healthTutorEnded = true;
            }
        }
        rc.ourPlayer.RecoveryParticleRemote();
        // The count drops here, before the delayed heal is applied, so the label already shows the
        // new count.
        toplamCanKutusu -= 1;
        healthKalanLabel.text = "+" + toplamCanKutusu;
        StartCoroutine(CanVerStart());
    }

    /// <summary>
    /// Redraws the kit counter from toplamCanKutusu, in the same "+" format that CanVer uses.
    /// </summary>
    public void CanKutusuReset()
    {
        healthKalanLabel.text = "+" + toplamCanKutusu;
    }

    /// <summary>
    /// Runs three ticks 0.2 s apart. Tick 0 adds 25 to lb_health and starts the green pop-up; tick
    /// 1 relabels the pop-up with the new total and recolours the HP text; tick 2 plays another
    /// particle. For example, health 300 shows "+25" at 0.2 s and "+325" at 0.4 s.
    /// </summary>
    private IEnumerator CanVerStart()
    {
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (i == 0)
            {            
                rc.ourPlayer.lb_health += 25;
                healthKalanLabel.text = "+" + toplamCanKutusu;
                healthIndicatorLabel.text = "+" + 25;
                healthIndicatorLabel.color = new Color(0f, 1f, 0f);
                healthIndicatorAC.color = new Color(0f, 1f, 0f);
                healthIndicatorMove.value = true;
                healthIndicatorLabel.gameObject.SetActive(true);
                // Each tween rewinds before it is enabled, so a second heal restarts the pop-up
                // even if the first one is still animating.
                healthIndicatorGO.GetComponent<TweenScale>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenColor>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenPosition>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenAlpha>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenScale>().enabled = true;
                healthIndicatorGO.GetComponent<TweenColor>().enabled = true;
                healthIndicatorGO.GetComponent<TweenPosition>().enabled = true;
                healthIndicatorGO.GetComponent<TweenAlpha>().enabled = true;
                // Health rises at this point, so the blood screen effect is re-checked right after
                // the change.
                StartKanEfectCheck();
            }
            else
            {
                if (i == 1)
                {              
                    healthIndicatorLabel.text = "+" + rc.ourPlayer.lb_health;
                    hpColorCheck();
                }
                else
                {
                    rc.ourPlayer.RecoveryParticleRemote();
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Starts a separate heal sequence for each call, so overlapping calls each add their own
    /// amount.
    /// </summary>
    public void Vampire(int gelenCan)
    {
        StartCoroutine(VampireCanVer(gelenCan));
    }

    /// <summary>
    /// Follows the same tick plan as CanVerStart, but adds gelenCan and runs 7 ticks: ticks 2 to 6
    /// give five more particle bursts, and the sequence lasts about 1.4 s. For example, gelenCan 15
    /// shows "+15", then the new health total.
    /// </summary>
    private IEnumerator VampireCanVer(int gelenCan)
    {
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (i == 0)
            {            
                rc.ourPlayer.lb_health += gelenCan;
                healthIndicatorLabel.text = "+" + gelenCan;
                healthIndicatorLabel.color = new Color(0f, 1f, 0f);
                healthIndicatorAC.color = new Color(0f, 1f, 0f);
                healthIndicatorMove.value = true;
                healthIndicatorLabel.gameObject.SetActive(true);
                healthIndicatorGO.GetComponent<TweenScale>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenColor>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenPosition>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenAlpha>().ResetToBeginning();
                healthIndicatorGO.GetComponent<TweenScale>().enabled = true;
                healthIndicatorGO.GetComponent<TweenColor>().enabled = true;
                healthIndicatorGO.GetComponent<TweenPosition>().enabled = true;
                healthIndicatorGO.GetComponent<TweenAlpha>().enabled = true;
            }
            else
            {
                if (i == 1)
                {              
                    healthIndicatorLabel.text = "+" + rc.ourPlayer.lb_health;
                    hpColorCheck();
                }
                else
                {
                    rc.ourPlayer.RecoveryParticleRemote();
                }
            }
        }
        yield break;
    }

    public void VampireArmor(int gelenArmor)
    {
        StartCoroutine(VampireArmorVer(gelenArmor));
    }

    /// <summary>
    /// Armor is added only if ArmorAktif is true at the first tick. Tick 1 still relabels the
    /// pop-up with rc.ourPlayer.armor, and ticks 2 to 6 still play particles either way.
    /// </summary>
    private IEnumerator VampireArmorVer(int gelenArmor)
    {
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (i == 0)
            {            
                if (rc.ourPlayer.ArmorAktif)
                {
                    rc.ourPlayer.armor += gelenArmor;
                    armorBar.value = rc.ourPlayer.armor * 0.01f;
                    armorIndicatorLabel.text = "+" + gelenArmor;
                    // Label and sprite get the same colour, so the pop-up reads as one colour
                    // while TweenColor animates it.
                    armorIndicatorLabel.color = new Color(0.415686262f, 0.6039216f, 1f);
                    armorIndicatorAC.color = new Color(0.415686262f, 0.6039216f, 1f);
                    armorIndicatorMove.value = true;
                    armorIndicatorLabel.gameObject.SetActive(true);
                    armorIndicatorGO.GetComponent<TweenScale>().ResetToBeginning();
                    armorIndicatorGO.GetComponent<TweenColor>().ResetToBeginning();
                    armorIndicatorGO.GetComponent<TweenPosition>().ResetToBeginning();
                    armorIndicatorGO.GetComponent<TweenAlpha>().ResetToBeginning();
                    armorIndicatorGO.GetComponent<TweenScale>().enabled = true;
                    armorIndicatorGO.GetComponent<TweenColor>().enabled = true;
                    armorIndicatorGO.GetComponent<TweenPosition>().enabled = true;
                    armorIndicatorGO.GetComponent<TweenAlpha>().enabled = true;
                }
            }
            else
            {
                if (i == 1)
                {              
                    armorIndicatorLabel.text = "+" + rc.ourPlayer.armor;
                }
                else
                {
                    rc.ourPlayer.RecoveryParticleRemote();
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Pressing fire sets the mobile firing flag; AtesiDurdur clears it on release. In the tutorial
    /// this also marks the fire step as done, without calling a tutorial-end method as the other
    /// steps do.
    /// </summary>
    public void AteseBasla()
    {
        GameSettings.mobileFiring = true;
        if (tutorActive)
        {
            if (!fireTutorEnded)
                fireTutorEnded = true;
        }
    }

    public void AtesiDurdur()
    {
        GameSettings.mobileFiring = false;
    }

    /// <summary>
    /// Only sets the jump flag; nothing in this file clears it.
    /// </summary>
    public void Jump()
    {
        GameSettings.mobileJumping = true;
    }

    /// <summary>
    /// Sets the aiming flag and, once per tutorial, ends the aim step.
    /// </summary>
    public void Aim()
    {
        GameSettings.mobileAiming = true;
        if (tutorActive)
        {
            if (!aimTutorEnded)
            {
                AimTutorBitir();
                aimTutorEnded = true;
            }
        }
    }

    /// <summary>
    /// Calls Aim again only while the sniper scope object is active; with the scope hidden, the
    /// call does nothing.
    /// </summary>
    public void AimKapat()
    {
        if (sniperScope.activeSelf)
        {
            Aim();
        }
    }

    public void ChangeWeapon()
    {
        // Counts up on each press instead of picking a weapon index, so every tap is a separate
        // switch request.
        GameSettings.switchWeaponIndex++;
        if (tutorActive)
        {
            if (!changeTutorEnded)
            {
                ChangeTutorBitir();
                changeTutorEnded = true;
            }
        }
    }

    public void Reload()
    {
        GameSettings.mobileReloading = true;
        if (tutorActive)
        {
            if (!reloadTutorEnded)
            {
                ReloadTutorBitir();
                reloadTutorEnded = true;
            }
        }
    }

    /// <summary>
    /// gelenCombo 0 shows only the headshot banner. Values 1 to 9 show the combo banner with
    /// exactly one of nine badges; 1 to 5 also print the number, while 6 to 9 leave it blank. Any
    /// other value still restarts the combo banner tweens but leaves the badges and texts as they
    /// were.
    /// </summary>
    public void ComboTextGoster(int gelenCombo, string comboText)
    {
        if (gelenCombo == 0)
        {
            comboKill_Headshot.SetActive(true);
            comboKillGO.SetActive(false);
            // Each tween is enabled and then rewound, so a new combo restarts the animation from
            // the start instead of going on from its current frame.
            comboKill_Headshot.GetComponent<TweenScale>().enabled = true;
            comboKill_Headshot.GetComponent<TweenScale>().ResetToBeginning();
            comboKill_Headshot.GetComponent<TweenAlpha>().enabled = true;
            comboKill_Headshot.GetComponent<TweenAlpha>().ResetToBeginning();
            return;
        }
        comboKill_Headshot.SetActive(false);
        comboKillGO.SetActive(true);
        comboKillGO.GetComponent<TweenScale>().enabled = true;
        comboKillGO.GetComponent<TweenScale>().ResetToBeginning();
        comboKillGO.GetComponent<TweenAlpha>().enabled = true;
        comboKillGO.GetComponent<TweenAlpha>().ResetToBeginning();
        if (gelenCombo == 1)
        {
            comboKill_one.SetActive(true);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty + gelenCombo;
            return;
        }
        if (gelenCombo == 2)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(true);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty + gelenCombo;
            return;
        }
        if (gelenCombo == 3)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(true);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty + gelenCombo;
            return;
        }
        if (gelenCombo == 4)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(true);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty + gelenCombo;
            return;
        }
        if (gelenCombo == 5)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(true);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty + gelenCombo;
            return;
        }
        if (gelenCombo == 6)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(true);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty;
            return;
        }
        if (gelenCombo == 7)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(true);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty;
            return;
        }
        if (gelenCombo == 8)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(true);
            comboKill_HolyShit.SetActive(false);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty;
            return;
        }
        if (gelenCombo == 9)
        {
            comboKill_one.SetActive(false);
            comboKill_double.SetActive(false);
            comboKill_triple.SetActive(false);
            comboKill_quad.SetActive(false);
            comboKill_penta.SetActive(false);
            comboKill_Mega.SetActive(false);
            comboKill_Moster.SetActive(false);
            comboKill_Ultra.SetActive(false);
            comboKill_HolyShit.SetActive(true);
            combotext.text = string.Empty + comboText;
            comboKillSayisitext.text = string.Empty;
        }
    }

    /// <summary>
    /// Hides only the combo banner; the headshot banner stays as it is.
    /// </summary>
    public void ComboLabelKapa()
    {
        comboKillGO.SetActive(false);
    }

    /// <summary>
    /// Each call starts another EkranKanEffectCheck coroutine.
    /// </summary>
    public void StartKanEfectCheck()
    {
        StartCoroutine(EkranKanEffectCheck());
    }

    /// <summary>
    /// The alarm and the blood overlay always go on and off together, here and in KanEffectKapat.
    /// </summary>
    public void KanEffectGoster()
    {
        healthAlarm.SetActive(true);
        kanEffectEkranGo.SetActive(true);
    }

    /// <summary>
    /// Health under the blood-overlay mark (500 of 1000) shows red, otherwise white.
    /// </summary>
    void hpColorCheck()
    {
        hpText.color = rc.currentHP < 500 ? Color.red : Color.white;
    }

    /// <summary>
    /// The round's countdown has run out: the round ends now if the room has not ended it yet.
    /// </summary>
    public void WinDetector()
    {
        if (rc.currentGameStatus == 0)
            rc.EndRound();
    }

    public void KanEffectKapat()
    {
        healthAlarm.SetActive(false);
        kanEffectEkranGo.SetActive(false);
    }

    /// <summary>
    /// Toggles the chat input. Team chat opens only when the input has just become visible, and the
    /// chat overlay is always set to close after 4 seconds.
    /// </summary>
    public void TeamChat()
    {
        if (chatInputGO.activeInHierarchy)
        {
            chatInputGO.SetActive(false);
        }
        else
        {
            chatInputGO.SetActive(true);
            // Focus is removed as soon as the input appears, so the field does not start out
            // taking typed keys.
            uiInputChat.RemoveFocus();
        }
        SoundController.Static.PlayClickSound();
        if (chatInputGO.activeInHierarchy)
        {
            multiplayerChatScript.TeamChat();
        }
        StartCoroutine(ClearChat());
    }

    public void Chat()
    {
        SoundController.Static.PlayClickSound();
        multiplayerChatScript.Chat();
        chatInputGO.SetActive(true);
    }

    /// <summary>
    /// The input is hidden and the text is sent before the field is emptied; clearing it first
    /// would send an empty message.
    /// </summary>
    public void SendChat()
    {
        chatInputGO.SetActive(false);
        SoundController.Static.PlayClickSound();
        multiplayerChatScript.SendChat_NGUI(inputTextChat.text);
        inputTextChat.text = string.Empty;
        StartCoroutine(ClearChat());
    }

    /// <summary>
    /// Turns on the particle camera while the scoreboard is open and refreshes the player list
    /// before rc shows the board.
    /// </summary>
    public void ScoreboardShow()
    {
        SoundController.Static.PlayClickSound();
        inGamePanel.SetActive(false);
        particleCamera.enabled = true;
        rc.RefreshPlayerList_AI();
        rc.ShowScoreboard();
        canvasObje.SetActive(false);
        PanelTDMscoreboard.SetActive(true);
        scoreboardBack_Ingame.SetActive(true);
    }

    /// <summary>
    /// Undoes ScoreboardShow: it turns off the particle camera, clears rc.showScoreBoard and brings
    /// the HUD back.
    /// </summary>
    public void ScoreboardClose()
    {
        SoundController.Static.PlayClickSound();
        inGamePanel.SetActive(true);
        particleCamera.enabled = false;
        rc.showScoreBoard = false;
        PanelTDM.SetActive(false);
        scoreboardPanelFFA.SetActive(false);
        canvasObje.SetActive(true);
        scoreboardBack_Ingame.SetActive(false);
    }

    /// <summary>
    /// Looks rc up again by the name of its object before using it, so this path works even if rc
    /// was not yet assigned.
    /// </summary>
    public void TeamA()
    {
            Debug.Log("TeamA");
        SoundController.Static.PlayClickSound();
        rc = GameObject.Find("_RoomController(Clone)").GetComponent<RoomController>();
        // Team 1 is prepared through rc, and ghostPlayerTeamInt is set for ghost-mode respawns;
        // the spawner then gets argument 1.
        rc.PrepareRespawn(1, true);
        PanelTDM.SetActive(false);
        scoreboardPanelFFA.SetActive(false);
        canvasObje.SetActive(true);
        inGamePanel.SetActive(true);
        particleCamera.enabled = false;
        ghostPlayerTeamInt = 1;
        Spawner.Static.RakipOlustur(1);
    }

    /// <summary>
    /// Uses rc as it already stands, so rc must be set before this is called. Team 2 is recorded as
    /// ghostPlayerTeamInt, and the spawner gets argument 0.
    /// </summary>
    public void TeamB()
    {
            Debug.Log("TeamB");
        SoundController.Static.PlayClickSound();
        ghostPlayerTeamInt = 2;
        rc.PrepareRespawn(2, true);
        PanelTDM.SetActive(false);
        scoreboardPanelFFA.SetActive(false);
        canvasObje.SetActive(true);
        inGamePanel.SetActive(true);
        particleCamera.enabled = false;
        Spawner.Static.RakipOlustur(0);
    }

    /// <summary>
    /// Joins on team 1 like TeamA, but leaves ghostPlayerTeamInt and the spawner untouched.
    /// </summary>
    public void FFF_Join()
    {
        SoundController.Static.PlayClickSound();
        rc.PrepareRespawn(1, true);
        PanelTDM.SetActive(false);
        canvasObje.SetActive(true);
        inGamePanel.SetActive(true);
        particleCamera.enabled = false;
        scoreboardPanelFFA.SetActive(false);
    }

    /// <summary>
    /// Sets the rc menu flags so that only options is marked shown.
    /// </summary>
    public void Options()
    {
        SoundController.Static.PlayClickSound();
        rc.showOptions = true;
        rc.showScoreBoard = false;
        rc.showBuyMenu = false;
        inGamePanel.SetActive(true);
        particleCamera.enabled = false;
    }

    public void LeaveRoom()
    {
        SoundController.Static.PlayClickSound();
        // The flag is set before leaving, so it is already true while the leave is under way.
        rc.leavingRoom = true;
        PhotonNetwork.LeaveRoom(true);
    }

    /// <summary>
    /// Fades the indicator from alpha 1 in ten steps of 0.1, 0.05 s apart, taking about half a
    /// second.
    /// </summary>
    private IEnumerator ForceRespawnCheck()
    {
        indicatorSprite.alpha = 1f;
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.05f);
            indicatorSprite.alpha = indicatorSprite.alpha - 0.1f;
        }
        yield break;
    }

    /// <summary>
    /// After the star tween plays for 1.7 s, adds a star. Going past istenenRankStar promotes:
    /// RankStar is saved as 1 and rankType goes up by one, capped at 25. For example, with 4 stars
    /// needed, going from 4 to 5 stars promotes; otherwise the new star count is saved.
    /// </summary>
    private IEnumerator UpgradeRank()
    {
        gidenStar.SetActive(true);
        gidenStar.GetComponent<TweenPosition>().ResetToBeginning();
        gidenStar.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1.7f);
        SoundController.Static.PlayClickSound();
        gidenStar.SetActive(false);
        rankStar += 1;
        if (rankStar > istenenRankStar)
        {
            PlayerPrefs.SetInt("RankStar", 1);
            rankType += 1;
            if (rankType > 25)
            {
                rankType = 25;
            }
            PlayerPrefs.SetInt("RankType", rankType);
        }
        else
        {
            PlayerPrefs.SetInt("RankStar", rankStar);
        }
        SoundController.Static.PlayRank();
        // StartRankSystem is called again after the saves, so it runs with the new stored values.
        StartRankSystem(false, false);
        RankUpRun();
        RankCounter.instance.RankLevelHesapla();
        yield break;
    }

    /// <summary>
    /// Removes a star after 1.7 s. Falling below 0 demotes: rankType goes down by one, with a floor
    /// of 0, and the saved RankStar becomes the new tier's full count.
    /// </summary>
    private IEnumerator DowngradeRank()
    {
        yield return new WaitForSeconds(1.7f);
        rankStar -= 1;
        if (rankStar < 0)
        {
            rankType -= 1;
            if (rankType < 0)
            {
                rankType = 0;
            }
            PlayerPrefs.SetInt("RankType", rankType);
            // At rank 0 the star count is saved as 0, so a player at the bottom rank cannot drop
            // any lower.
            if (rankType == 0)
            {
                rankText.text = string.Empty + rankNames[rankType];
                istenenRankStar = 3;
                PlayerPrefs.SetInt("RankStar", 0);
            }
            else
            {
                // Tiers set the stars needed: rankType 1 to 2 needs 3, 3 to 10 needs 4, and 11 to
                // 25 needs 5. For example, dropping from rankType 5 to 4 saves RankStar as 4.
                if (rankType < 3)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 3;
                }
                else if (rankType < 7)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 4;
                }
                else if (rankType < 11)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 4;
                }
                else if (rankType < 16)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 5;
                }
                else if (rankType < 21)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 5;
                }
                else if (rankType < 26)
                {
                    rankText.text = string.Empty + rankNames[rankType];
                    istenenRankStar = 5;
                }
                PlayerPrefs.SetInt("RankStar", istenenRankStar);
            }
        }
        else
        {
            PlayerPrefs.SetInt("RankStar", rankStar);
        }
        SoundController.Static.PlayRankStartDown();
        StartRankSystem(false, false);
        RankDownRun();
        RankCounter.instance.RankLevelHesapla();
        yield break;
    }

    /// <summary>
    /// After a 1 s wait, publishes the currently selected weapon's index, level and damage as the
    /// local player's GunID, GunLv and GunDmg properties. rc.ourPlayer and its selected weapon must
    /// exist by then.
    /// </summary>
    private IEnumerator ActionStart()
    {
        yield return new WaitForSeconds(1f);
        ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable();
        ht.Add("GunID", rc.ourPlayer.playerWeapons.currentSelectedWeapon.weaponIndex);
        ht.Add("GunLv", rc.ourPlayer.playerWeapons.currentSelectedWeapon.silahLevel);
        ht.Add("GunDmg", rc.ourPlayer.playerWeapons.currentSelectedWeapon.damage);
        PhotonNetwork.player.SetCustomProperties(ht, null, false);
        yield break;
    }
}
