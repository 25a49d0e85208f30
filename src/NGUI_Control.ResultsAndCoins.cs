/*
 * Runs the round-end and respawn UI as coroutines. It covers timed countdowns that either spawn
 * the player or move on, the single-player end screen with its stars, the result panel, and the
 * coin and XP reward animations that save totals to PlayerPrefs. Two loops restart themselves
 * every 0.1 seconds to refresh the action-report and chat labels, and they redraw only while a
 * GameSettings flag is true, clearing it afterwards. ResultGoster uses the _zorunluSpawn handle
 * and the zorunluSpawnAktif flag to stop a running ZorunluSpawn before it starts ZorunluSpawnSkip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public partial class NGUI_Control : MonoBehaviour
{
    /// <summary>
    /// Counts down one second per step, showing the remaining seconds, then acts when the count
    /// reaches zero. With time 3 the labels show 3, 2 and 1, and spawnTime ends at 0. With time 0
    /// the loop is skipped, and the spawn or single-player step happens at once.
    /// </summary>
    IEnumerator ZorunluSpawn(int time)
    {
        // Set before the first yield so ResultGoster can see a countdown is running and stop it.
        zorunluSpawnAktif = true;
        spawnTime = time;
        for (int i = 0; i < time; i++)
        {
            respawnTimeText_first.text = "" + spawnTime + " Sec.";
            respawnTimeTextDeathInGame.text = "" + spawnTime + " Sec.";
            respawnTimeText.text = "";
            yield return new WaitForSeconds(1f);
            spawnTime--;
        }
        if (spawnTime <= 0)
        {
            // Multiplayer spawns the player directly, while single mode goes to
            // SinglePlayerReklamGoster instead.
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
        // This is reached only when the coroutine finishes, which is why ResultGoster clears the
        // flag itself after StopCoroutine.
        zorunluSpawnAktif = false;
    }

    IEnumerator SinglePlayerBitti()
    {
        // The saved map index is reported first and then advanced by one, so a stored 4 is
        // reported as 4 and saved back as 5.
        int sonMap = PlayerPrefs.GetInt("SingleMapLast", 0);
        AnalyticLevelReport(sonMap);
        sonMap++;
        PlayerPrefs.SetInt("SingleMapLast", sonMap);
        if (CheckpointManager.Instance.sonLevel)
        {
            PlayerPrefs.SetInt("OyunBitti", 1);
        }
        SoundController.Static.PlaySingleplayerEndMusic();
        // The 3-second wait lets the end music play before the panel replaces the in-game UI.
        yield return new WaitForSeconds(3f);
        singleplayerParent.SetActive(true);
        // Resetting before enabling makes the scale tween replay from its start each time the
        // panel opens.
        singleplayerParent.GetComponent<TweenScale>().ResetToBeginning();
        singleplayerParent.GetComponent<TweenScale>().enabled = true;
        PanelTDMscoreboard.SetActive(false);
        inGamePanel.SetActive(false);
        canvasObje.SetActive(false);
        PanelTDM.SetActive(true);
        singleplayerStart.SetActive(false);
        singleplayerEnd.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SinglePlayerXpBar();
        // Always plays three stars.
        StartCoroutine(SingleStarUpdate(3));
    }

    IEnumerator SingleStarUpdate(int gelenStar)
    {
        continueToMenu.SetActive(false);
        for (int i = 0; i < gelenStar; i++)
        {
            singleStarParticles[i].SetActive(true);
            toDo[i].SetActive(true);
            SoundController.Static.PlayRank();
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(1f);
        NonSkipableVideo();
        yield return new WaitForSeconds(0.5f);
        continueToMenu.SetActive(true);
        yield return null;
    }

    /// <summary>
    /// Same one-second countdown as ZorunluSpawn, but it also writes the result-panel label and
    /// calls NativeEkraninaGec at zero instead of spawning.
    /// </summary>
    IEnumerator ZorunluSpawnSkip(int time)
    {
        skip = true;
        spawnTimeSkip = time;
        for (int i = 0; i < time; i++)
        {
            respawnTimeText_first.text = "" + spawnTimeSkip + " Sec.";
            respawnTimeTextDeathInGame.text = "" + spawnTimeSkip + " Sec.";
            respawnTimeText_Result.text = spawnTimeSkip + " Sec.";
            respawnTimeText.text = "";
            yield return new WaitForSeconds(1f);
            spawnTimeSkip--;
        }
        if (spawnTimeSkip <= 0)
        {
            NativeEkraninaGec();
            respawnTimeText_first.text = "";
            respawnTimeTextDeathInGame.text = "";
            respawnTimeText_Result.text = "";
        }
    }

    IEnumerator ResultGoster()
    {
        // After the 0.1 s delay the result panel takes over from any running forced spawn.
        yield return new WaitForSeconds(0.1f);
        if (zorunluSpawnAktif)
        {
            // StopCoroutine needs _zorunluSpawn to hold the coroutine started for ZorunluSpawn. A
            // stopped coroutine never runs its own final line, so the flag is reset here.
            StopCoroutine(_zorunluSpawn);
            zorunluSpawnAktif = false;
        }
        // The spawn button stays hidden for the 3 seconds the result tween needs. After that a
        // 7-second skip countdown starts, and its handle is kept in _zorunluSpawnSkip.
        result_SpawnButton.SetActive(false);
        RewardTabloHazirla();
        SoundController.Static.PlayClickSound();
        PanelTDMscoreboard.SetActive(false);
        PanelTDMresualt.SetActive(true);
        tdmResult_TweenScale.ResetToBeginning();
        tdmResult_TweenScale.enabled = true;
        yield return new WaitForSeconds(3f);
        result_SpawnButton.SetActive(true);
        _zorunluSpawnSkip = StartCoroutine(ZorunluSpawnSkip(7));
    }

    IEnumerator CoinPopUp(int kazanilanOdul)
    {
        yield return new WaitForSeconds(0.2f);
        // Shows the reward as "+N" while the alpha and position tweens replay from their start.
        coinPopUpLabel.text = "+" + kazanilanOdul;
        coinPopUpLabelAlphaTween.ResetToBeginning();
        coinPopUpLabelAlphaTween.enabled = true;
        coinPopUpLabelPositionTween.ResetToBeginning();
        coinPopUpLabelPositionTween.enabled = true;
        yield return new WaitForSeconds(0.85f);
        SoundController.Static.PlayCoinSeveral();
        // Four flashes of the reward sprite, about 0.16 s in total.
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.02f);
            odulEffectSprite.enabled = true;
            yield return new WaitForSeconds(0.02f);
            odulEffectSprite.enabled = false;
        }
        // The total is re-read from PlayerPrefs just before adding, so a saved 100 plus a reward
        // of 25 becomes 125 in both the label and storage.
        toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        toplamCoin += kazanilanOdul;
        toplamCoinText.text = "" + toplamCoin;
        PlayerPrefs.SetInt("TotalCoin", toplamCoin);
    }

    IEnumerator CoinVer(int kazanilanOdul)
    {
        yield return new WaitForSeconds(0.5f);
        // The flying-coin animation plays only for a positive reward, but the 15-second wait and
        // the resets below run either way. This coroutine adds no coins itself.
        if (kazanilanOdul > 0)
        {
            ParticleManager.Static.Cash();
            coinGidenGo.SetActive(true);
            coinGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
            coinGidenGo.GetComponent<TweenPosition>().enabled = true;
            // 15 flashes of 0.1 s each, about 1.5 s, with a reward sound on every flash.
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(0.05f);
                odulEffectSprite.enabled = true;
                SoundController.Static.PlayOdul();
                yield return new WaitForSeconds(0.05f);
                odulEffectSprite.enabled = false;
            }
            yield return new WaitForSeconds(0.05f);
            coinGidenGo.SetActive(false);
        }
        yield return new WaitForSeconds(15f);
        // After the wait the reward state is cleared, and the saved collected XP is set back to 0.
        coinVerdi = false;
        toplananXp = 0;
        PlayerPrefs.SetInt("ToplananEXP", 0);
    }

    IEnumerator DoubleOdul(int kazanilanOdul, int kazanilanXP)
    {
        // Hiding the button first keeps it from being pressed again while this runs. The coin
        // total is saved before any animation.
        doubleButton.SetActive(false);
        toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        toplamCoin += kazanilanOdul;
        PlayerPrefs.SetInt("TotalCoin", toplamCoin);
        toplananCoinDouble = 0;
        ParticleManager.Static.Cash();
        yield return new WaitForSeconds(0.5f);
        if (kazanilanOdul > 0)
        {
            resetBar = true;
            // The double XP bar animates from the saved XP to that value plus kazanilanXP, so 40
            // plus 15 runs from 40 to 55. It is gated on the coin reward being positive.
            gelenXp = PlayerPrefs.GetFloat("PlayerXP", 0f);
            baslangic = gelenXp;
            bitis = gelenXp + kazanilanXP;
            StartCoroutine(StartLevelBarDouble());
            doubleXpGidenGo.SetActive(true);
            doubleCoinGidenGo.SetActive(true);
            doubleCoinGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
            doubleCoinGidenGo.GetComponent<TweenPosition>().enabled = true;
            doubleXpGidenGo.GetComponent<TweenPosition>().ResetToBeginning();
            doubleXpGidenGo.GetComponent<TweenPosition>().enabled = true;
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(0.05f);
                odulEffectSprite.enabled = true;
                SoundController.Static.PlayOdul();
                yield return new WaitForSeconds(0.05f);
                odulEffectSprite.enabled = false;
            }
        }
        // Updated after the branch, so the label shows the new total even when no animation
        // played.
        toplamCoinText.text = "" + toplamCoin;
        yield return new WaitForSeconds(0.05f);
        doubleXpGidenGo.SetActive(false);
        doubleCoinGidenGo.SetActive(false);
        yield return new WaitForSeconds(1.5f);
    }

    IEnumerator BotKontrol()
    {
        yield break;
    }

    IEnumerator ActionUpdate()
    {
        // In normal mode rows are redrawn only when updateActionReports is set. In either ghost
        // mode every pass redraws, and strike icons are left untouched.
        if (!Spawner.Static.ghostModeTest && !ghostMode)
        {
            if (GameSettings.updateActionReports)
            {
                // vuranNGUI, vurulanNGUI and reportBG need at least actionReportsLimit entries.
                // Slots past actionReports.Count are hidden and cleared, with -1 and 0 passed for
                // the weapon and strike.
                for (int i = 0; i < GameSettings.actionReportsLimit; i++)
                {
                    if (i < rc.actionReports.Count)
                    {
                        composeText = "";
                        vuranNGUI[i].text = "";
                        vurulanNGUI[i].text = "";
                        if (rc.actionReports[i].leftText != "")
                        {
                            // Builds NGUI colour markup, with the colour prefix before the name
                            // and "[-]" closing it.
                            vuranNGUI[i].text = rc.actionReports[i].leftTextColor + rc.actionReports[i].leftText + "[-]";
                        }
                        FindUsedWeaponForReport(i, rc.actionReports[i].middleText);
                        StrikeForReport(i, rc.actionReports[i].strike);
                        if (rc.actionReports[i].rightText != "")
                        {
                            vurulanNGUI[i].text = rc.actionReports[i].rightTextColor + rc.actionReports[i].rightText + "[-]";
                        }
                        reportBG[i].SetActive(true);
                    }
                    else
                    {
                        reportBG[i].SetActive(false);
                        vuranNGUI[i].text = "";
                        vurulanNGUI[i].text = "";
                        FindUsedWeaponForReport(i, -1);
                        StrikeForReport(i, 0);
                    }
                }
                GameSettings.updateActionReports = false;
            }
        }
        else
        {
            for (int i = 0; i < GameSettings.actionReportsLimit; i++)
            {
                if (i < rc.actionReports.Count)
                {
                    vuranNGUI[i].text = "";
                    vurulanNGUI[i].text = "";
                    if (rc.actionReports[i].leftText != "")
                    {
                        vuranNGUI[i].text = rc.actionReports[i].leftTextColor + rc.actionReports[i].leftText + "[-]";
                    }
                    FindUsedWeaponForReport(i, rc.actionReports[i].middleText);
                    if (rc.actionReports[i].rightText != "")
                    {
                        vurulanNGUI[i].text = rc.actionReports[i].rightTextColor + rc.actionReports[i].rightText + "[-]";
                    }
                    reportBG[i].SetActive(true);
                }
                else
                {
                    vuranNGUI[i].text = "";
                    vurulanNGUI[i].text = "";
                    FindUsedWeaponForReport(i, -1);
                    reportBG[i].SetActive(false);
                }
            }
            GameSettings.updateActionReports = false;
        }
        yield return new WaitForSeconds(0.1f);
        // Instead of looping, each pass waits 0.1 s and starts a new copy of itself.
        StartCoroutine(ActionUpdate());
    }

    IEnumerator ChatUpdate()
    {
        if (GameSettings.updateChatMessages)
        {
            for (int i = 0; i < chatMessages.Length; i++)
            {
                // A slot shows a message only while its timer is above zero. Otherwise it is
                // cleared.
                if (i < rc.mc.messages.Count && rc.mc.messages[i].timer > 0f)
                {
                    composeText = "";
                    composeText += rc.mc.messages[i].senderName + ": ";
                    composeText += rc.mc.messages[i].text;
                    // Messages from our team are green and all others red, in the form "name:
                    // text".
                    if (rc.mc.messages[i].senderTeamID == GameSettings.ourTeam)
                    {
                        chatMessages[i].color = Color.green;
                    }
                    else
                    {
                        chatMessages[i].color = Color.red;
                    }
                    chatMessages[i].text = composeText;
                }
                else
                {
                    chatMessages[i].text = "";
                }
            }
            GameSettings.updateChatMessages = false;
        }
        yield return new WaitForSeconds(0.1f);
        // Restarts itself every 0.1 s, the same way ActionUpdate does.
        StartCoroutine(ChatUpdate());
    }
}
