/*
 * Coroutines drive the match HUD. UIRESET refreshes scores, time, health, armor, ammo and the
 * end-of-round panels every 0.1 s, and QuestUpdate refreshes three quest sliders every second;
 * each repeats by starting a fresh copy of itself. SpawnTimer and SkipTimer count down on the
 * respawn labels and then spawn or move on. NativeEkran and NativeEkranSingle fill a progress
 * slider, may show an interstitial, and then count ten seconds before a replay spawn. They share
 * state through fields such as spawnTime, spawnTimeSkip, odulKazandiMi and questTitleBelirle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class NGUI_Control : MonoBehaviour
{
    /// <summary>
    /// Counts spawnTimeSkip down once per second from time, writing it to three labels and blanking
    /// respawnTimeText. With time = 3 the labels read 3, 2, 1, and NativeEkraninaGec runs about
    /// three seconds later. The skip flag is set here and is not cleared.
    /// </summary>
    IEnumerator SkipTimer(int time)
    {
        skip = true;
        spawnTimeSkip = time;
        for (int i = 0; i < time; i++)
        {
            respawnTimeText_first.text = "" + spawnTimeSkip + " 秒";
            respawnTimeTextDeathInGame.text = "" + spawnTimeSkip + " 秒";
            respawnTimeText_Result.text = spawnTimeSkip + " 秒";
            respawnTimeText.text = "";
            yield return new WaitForSeconds(1f);
            spawnTimeSkip--;
        }

        // Tests the field rather than the loop counter, so any other write to spawnTimeSkip during
        // the waits decides this. A time of zero or less skips the loop and passes straight away.
        if (spawnTimeSkip <= 0)
        {
            NativeEkraninaGec();
            respawnTimeText_first.text = "";
            respawnTimeTextDeathInGame.text = "";
            respawnTimeText_Result.text = "";
        }
    }

    /// <summary>
    /// Runs again every 0.1 s because it restarts itself, so starting it a second time would run
    /// two refresh loops side by side.
    /// </summary>
    IEnumerator UIRESET()
    {
        if (rc.currentGameMode == "TDM")
        {
            // In ghost mode the labels show the ghost's own kills and deaths instead of team
            // totals. With ghostTeamID 0, kills go to label A and deaths to label B; any other ID
            // swaps them.
            if (ghostMode)
            {
                if (Spawner.Static.ghostTeamID == 0)
                {
                    scoreLabel_A.text = "" + Spawner.Static.ghostKill;
                    scoreLabel_B.text = "" + Spawner.Static.ghostDeath;
                }
                else
                {
                    scoreLabel_A.text = "" + Spawner.Static.ghostDeath;
                    scoreLabel_B.text = "" + Spawner.Static.ghostKill;
                }
            }
            else
            {
                scoreLabel_A.text = "" + rc.teamAScore.ToString();
                scoreLabel_B.text = "" + rc.teamBScore.ToString();
            }
            timeLabel.text = "" + rc.roundTimeString;
        }

        if (rc.currentGameMode == "FFA")
        {
            timeLabel.text = "" + rc.roundTimeString;
        }

        if (rc.ourPlayer != null && !rc.ourPlayer.playerKilled)
        {
            hpText.text = rc.currentHP.ToString() + "";
            // Both bars scale against 1000, so 750 HP fills 0.75 of a 0–1 slider.
            hpSlider.value = rc.currentHP / 1000f;
            armorText.text = rc.currentArmor.ToString() + "";
            armorSlider.value = rc.currentArmor / 1000f;

            var silah = rc.ourPlayer.playerWeapons.currentSelectedWeapon;
            if (silah != null)
            {
                WeaponAndAmmoText.text = silah.wSettings.bulletsPerClip.ToString() + " / " + silah.wSettings.reserveBullets.ToString();
                // An empty clip sets the reload flag. If the reserve is empty too, the switch
                // index goes up, and it goes up again on every 0.1 s tick on which the selected
                // weapon still reads zero and zero.
                if (silah.wSettings.bulletsPerClip == 0)
                {
                    GameSettings.mobileReloading = true;
                    if (silah.wSettings.reserveBullets == 0)
                    {
                        GameSettings.switchWeaponIndex++;
                        Debug.Log("SilahDegisti");
                    }
                }
            }
            else
            {
                WeaponAndAmmoText.text = "";
            }
        }
        else
        {
            // Having no player, or a killed one, blanks all three texts and empties both bars.
            hpSlider.value = 0f;
            hpText.text = "";
            armorSlider.value = 0f;
            armorText.text = "";
            WeaponAndAmmoText.text = "";
        }

        // The result panels are driven only while odulKazandiMi is false; otherwise both
        // scoreboards are hidden.
        if (!odulKazandiMi)
        {
            if (rc.currentGameMode == "TDM")
            {
                respawnTimeText_TDM_End.text = (int)rc.currentRoundTime + " 秒";

                // Status 1 and status 2 each name the winning team: when it matches the local
                // team, victoryState becomes 1 and the victory object shows, else 2 with defeat.
                // Status 3 is a draw with victoryState 3. SonucAnnouncer is called on every tick
                // while the status holds.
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

                // Status 0 keeps the in-match buttons. Any other status, including values above 3,
                // switches to the end buttons and hides their Share child when one exists.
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
                    Transform share = butonlarEnd.transform.FindChild("Share");
                    if (share != null)
                    {
                        share.gameObject.SetActive(false);
                    }
                }
            }

            // In FFA only status 3 opens the scoreboard panel, and no victory, defeat or draw
            // objects are set.
            if (rc.currentGameMode == "FFA")
            {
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
                    Transform share = butonlarEnd.transform.FindChild("Share");
                    if (share != null)
                    {
                        share.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            PanelTDM.SetActive(false);
            scoreboardPanelFFA.SetActive(false);
        }

        // This runs after the result block so it sees a canvas that block has just hidden. An
        // active canvas turns the particle camera off and hides both scoreboards; an inactive one
        // turns the camera on and shows the coin total.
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

        // The new copy starts after the wait and this one then ends, so every tick reads all
        // values afresh.
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(UIRESET());
    }

    /// <summary>
    /// Same countdown as SkipTimer, on spawnTime, with zorunluSpawnAktif held true while it runs
    /// and cleared at the end whether or not a spawn happened. At zero it spawns the player, or in
    /// single mode calls SinglePlayerReklamGoster instead. A time of zero or less does this without
    /// waiting.
    /// </summary>
    IEnumerator SpawnTimer(int time)
    {
        zorunluSpawnAktif = true;
        spawnTime = time;
        for (int i = 0; i < time; i++)
        {
            respawnTimeText_first.text = "" + spawnTime + " 秒";
            respawnTimeTextDeathInGame.text = "" + spawnTime + " 秒";
            respawnTimeText.text = "";
            yield return new WaitForSeconds(1f);
            spawnTime--;
        }

        if (spawnTime <= 0)
        {
            if (!singleModeActive)
            {
                SpawnPlayerNGUI();
            }
            else
            {
                SinglePlayerReklamGoster();
            }
            respawnTimeText_first.text = "";
            respawnTimeTextDeathInGame.text = "";
        }
        zorunluSpawnAktif = false;
    }

    /// <summary>
    /// nativeCoroutineActive stays true for the whole run, and the spawn button stays hidden while
    /// the slider fills.
    /// </summary>
    IEnumerator NativeEkran()
    {
        nativeCoroutineActive = true;
        native_SpawnButton.SetActive(false);
        nativeSliderGO.SetActive(true);
        sliderTimer = 0f;
        ListWeapons();
        yield return new WaitForSeconds(0.05f);
        ListWeapons();

        // Adds 0.02 every 0.05 s, so the slider fills in about 50 steps, roughly 2.5 s; float
        // rounding may add one more step.
        while (sliderTimer < 1f)
        {
            sliderTimer += 0.02f;
            nativeSlider.value = sliderTimer;
            yield return new WaitForSeconds(0.05f);
        }

        // An interstitial shows only when the win, lose and draw total is even and no tutorial is
        // running. For example, 3, 1 and 0 give 4, so an ad shows; 2, 1 and 0 give 3, so none
        // does.
        if ((totalWin + totalLose + totalDraw) % 2 == 0 && !tutorActive)
        {
            AdmobManager.Instance.Showinterstitial();
        }
        yield return new WaitForSeconds(0.3f);

        rc.BotPlay();
        MVP(0);
        nativeSliderGO.SetActive(false);
        native_SpawnButton.SetActive(true);
        float kalanSure = 10f;
        sonucAnnouncerAktif = true;

        // The label shows 10 down to 1, one per second, and the replay spawn starts after ten
        // seconds.
        while (kalanSure > 0f)
        {
            respawnTimeText_Native.text = kalanSure + " 秒";
            kalanSure -= 1f;
            yield return new WaitForSeconds(1f);
        }

        SpawnPlayerNGUI_REPLAY();
        nativeCoroutineActive = false;
    }

    /// <summary>
    /// Like UIRESET, this reschedules itself (here every second), so it should be started only
    /// once.
    /// </summary>
    IEnumerator QuestUpdate()
    {
        // The popup shows for a quest completed during the match, not for one complete at its start.
        bool tamamGoster = questTitleBelirle;
        // Only the first run resets the quest types and fills the three titles; questTitleBelirle
        // then stays true for every later run.
        if (!questTitleBelirle)
        {
            QuestController.instance.QuestTypeReset();
            questTitleBelirle = true;
            questLabelTitle_0.text = "" + QuestController.instance.questTitle_0;
            questLabelTitle_1.text = "" + QuestController.instance.questTitle_1;
            questLabelTitle_2.text = "" + QuestController.instance.questTitle_2;
        }

        // Float division gives the progress: 3 of 5 is 0.6 and shows "3/5". A goal of zero gives
        // infinity for any positive count, which counts as done, or NaN for 0/0, which fails the
        // >= 1 test and shows "0/0".
        questSliderValue_0 = (float)QuestController.instance.currentInt0 / (float)QuestController.instance.goalInt0;
        if (questSliderValue_0 >= 1f)
        {
            // Checking the label against the finished text starts QuestTamamlandi once, when the
            // quest first reaches its goal, rather than on every later second.
            if (tamamGoster && questLabelSlider_0.text != "完成！")
                StartCoroutine(QuestTamamlandi());
            // A completed quest fills its slider and shows the finished text.
            questSlider_0.value = 1f;
            questLabelSlider_0.text = "完成！";
        }
        else
        {
            questSlider_0.value = questSliderValue_0;
            questLabelSlider_0.text = QuestController.instance.currentInt0 + "/" + QuestController.instance.goalInt0;
        }

        questSliderValue_1 = (float)QuestController.instance.currentInt1 / (float)QuestController.instance.goalInt1;
        if (questSliderValue_1 >= 1f)
        {
            if (tamamGoster && questLabelSlider_1.text != "完成！")
                StartCoroutine(QuestTamamlandi());
            questSlider_1.value = 1f;
            questLabelSlider_1.text = "完成！";
        }
        else
        {
            questSlider_1.value = questSliderValue_1;
            questLabelSlider_1.text = QuestController.instance.currentInt1 + "/" + QuestController.instance.goalInt1;
        }

        questSliderValue_2 = (float)QuestController.instance.currentInt2 / (float)QuestController.instance.goalInt2;
        if (questSliderValue_2 >= 1f)
        {
            if (tamamGoster && questLabelSlider_2.text != "完成！")
                StartCoroutine(QuestTamamlandi());
            questSlider_2.value = 1f;
            questLabelSlider_2.text = "完成！";
        }
        else
        {
            questSlider_2.value = questSliderValue_2;
            questLabelSlider_2.text = QuestController.instance.currentInt2 + "/" + QuestController.instance.goalInt2;
        }

        // The active icon shows while at least one quest is complete, and the inactive icon
        // otherwise.
        if (questSliderValue_0 >= 1f || questSliderValue_1 >= 1f || questSliderValue_2 >= 1f)
        {
            questIcon_Aktif.SetActive(true);
            questIcon_Pasif.SetActive(false);
        }
        else
        {
            questIcon_Aktif.SetActive(false);
            questIcon_Pasif.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        StartCoroutine(QuestUpdate());
    }

    /// <summary>
    /// Same sequence as NativeEkran, except the interstitial shows whenever no tutorial is running,
    /// with no even-total check.
    /// </summary>
    IEnumerator NativeEkranSingle()
    {
        nativeCoroutineActive = true;
        native_SpawnButton.SetActive(false);
        nativeSliderGO.SetActive(true);
        sliderTimer = 0f;
        ListWeapons();
        yield return new WaitForSeconds(0.05f);
        ListWeapons();

        while (sliderTimer < 1f)
        {
            sliderTimer += 0.02f;
            nativeSlider.value = sliderTimer;
            yield return new WaitForSeconds(0.05f);
        }

        if (!tutorActive)
        {
            AdmobManager.Instance.Showinterstitial();
        }
        yield return new WaitForSeconds(0.3f);

        rc.BotPlay();
        MVP(0);
        nativeSliderGO.SetActive(false);
        native_SpawnButton.SetActive(true);
        float kalanSure = 10f;
        sonucAnnouncerAktif = true;

        while (kalanSure > 0f)
        {
            respawnTimeText_Native.text = kalanSure + " 秒";
            kalanSure -= 1f;
            yield return new WaitForSeconds(1f);
        }

        SpawnPlayerNGUI_REPLAY();
        nativeCoroutineActive = false;
    }
}
