/*
 * Drives the in-match NGUI interface of a Photon room. Start reads mode flags from PlayerPrefs
 * (ranked, single-player, ghost, quick play, tutorial), finds the room controller by object name,
 * switches the matching panels and starts the UI coroutines. Weapon ownership lives in
 * PlayerPrefs: a purchase is stored under "SilahAlindi" plus slot + 5, a rental under
 * "SilahKiralandi" plus the slot, and the equipped primary under "AnaSilah". The rent flow draws
 * an unowned gun in ChooseWeaponToRent, hands off the master role and starts a video ad in
 * RentWeapon, then records the rental and refreshes the inventory in GiveWeapon through
 * ListWeapons. SkillUpdate turns the equipped weapon's stat flags into PlayerPrefs values, public
 * skill booleans, movement speeds and a health-kit count, while a damage indicator is turned
 * toward each hit source and faded by a restartable coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public partial class NGUI_Control : MonoBehaviour
{



    #region Inventory
    [Header("-Inventory-")]
    public GameObject[] gunsInventory;
    /// <summary>
    /// Parallel to gunsInventory: ListWeapons and SelectWeaponOnInventory index both arrays with
    /// the same i over gunsInventory.Length, so this array must be at least that long.
    /// </summary>
    public UIToggle[] gunsToggles;
    public UIGrid gunsGrid;
    #endregion

    #region Indicator
    [Header("-Indicator-")]
    public Transform IndicatorTransform;
    public UISprite indicatorSprite;
    private Vector3 Pointing;
    #endregion

    #region Connection Issue
    [Header("-Connection Issues-")]
    public GameObject lostConnectionGO;
    #endregion

    #region RentWeapons
    [Header("-Rent Weapons-")]
    public GameObject rentOfferGo;
    public GameObject[] weaponIconsForRent;
    /// <summary>
    /// Holds the last index drawn by ChooseWeaponToRent, including failed draws; GiveWeapon maps it
    /// to a slot, and if no draw has run it is 0, so GiveWeapon would grant the case-0 weapon.
    /// </summary>
    private int rentWeaponRandom;
    /// <summary>
    /// Set by SkillUpdate to "AnaSilah" + 5, the same +5 offset used for the "SilahAlindi" keys,
    /// and used as the index into weaopanStats.
    /// </summary>
    private int equippedPrimaryIndex;
    /// <summary>
    /// Indexed by slot + 5, so it needs an entry at "AnaSilah" + 5 for every slot the player can
    /// equip.
    /// </summary>
    public WeaponStats[] weaopanStats;
    public UILabel weaponNameToRent;
    #endregion

    #region InGameGO
    [Header("-In Game-")]
    public GameObject scoreGO;
    #endregion

    #region Rank System
    [Header("-RANK-")]
    bool rankedGame;
    public UIGrid rankGrid;
    public GameObject gidenStar;
    public GameObject rankGO;
    public string[] rankNames;
    public UILabel rankText;
    int rankType;
    int rankStar;
    public GameObject[] rankStars;
    public GameObject[] rankStarsParticles;
    int istenenRankStar;
    public GameObject rankUP;
    public GameObject rankDOWN;

    public GameObject[] rankIconlari;
    #endregion

    #region SETTINGS
    [Header("-SETTINGS-")]
    public UISlider musicSlader;
    public UISlider soundSlader;
    public UISlider sensitivitySlader;
    public AudioSource musicSource;

    float sound_value;
    float music_value;
    float sensitivity_value;

    public GameObject settingsEkrani;
    public UnityEngine.UI.Image[] crosshairs;
    int crossColor;

    /// <summary>
    /// Forced to true in Start whenever the tutorial is active.
    /// </summary>
    public bool autoFire;
    #endregion

    #region XP POP-UP
    [Header("-COIN UI-")]
    //Ekrana Coin Kazancini Veriyoruz
    public UILabel coinPopUpLabel;
    public TweenAlpha coinPopUpLabelAlphaTween;
    public TweenPosition coinPopUpLabelPositionTween;
    #endregion

    #region HPBAR
    [Header("-Player HP BAR-")]
    public GameObject energyBarGo;
    public EnergyBar energyBarScript;
    public EnergyBar armorBarScript;
    public EnergyBarToolkit.EnergyBarFollowObject EnergyBarFollowObjectScript;
    #endregion

    #region ScoreBoard
    [Header("-ScoreBoard-")]
    public GameObject PanelTDMscoreboard;
    public GameObject scoreboardBack_Ingame;
    public GameObject victoryGO;
    public GameObject defeatGO;
    public GameObject drawGO;
    public Camera particleCamera;
    public GameObject[] playerFlags_A;
    public GameObject[] playerFlags_B;
    public GameObject mvp_A,mvp_B;
    public GameObject spawnButtonTDMscoreboard;
    #endregion

    #region SinglePlayer
    [Header("-SinglePlayer-")]
    public GameObject continueToMenu;
    public UIButton nextToNativeButton;
    public GameObject[] toDo;
    public GameObject[] singleStarParticles;

    public GameObject singleplayerStart, singleplayerEnd;
    public GameObject singleplayerParent;
    bool singleModeActive;

    public GameObject getWeaponButton;
    int getWeaponID;

    public GameObject checkpointAnswer;
    public GameObject checkpointWithVideo;
    int checkpointID;

    public GameObject moneyBagVideoButton;
    public GameObject healthKitButton;

    public UISlider levelSliderSingle;
    public UILabel lvlUpLabelSingle;
    public TweenAlpha lvlUpLabelAlphaTweenSingle;
    public TweenScale lvlLabelScaleTweenSingle;
    public UILabel expLevelSingle;
    public UILabel playerLevelTextSingle;
    #endregion

    #region Result
    [Header("-RESULT-")]
    public GameObject result_SpawnButton;
    public GameObject PanelTDMresualt;
    public UISlider levelSlider;
    public UILabel lvlUpLabel;
    public TweenAlpha lvlUpLabelAlphaTween;
    public TweenScale lvlLabelScaleTween;
    public UILabel expLevel;
    public UILabel playerLevelText;
    float gelenXp;
    int playerLevel;
    public int xpArtis;
    bool xScaleSifirla;
    float maxlvlEXP;
    float sliderValue;
    float baslangic, bitis;
    float timer;

    public GameObject expEffect;
    #endregion

    #region Native
    [Header("-Native Ekrani-")]
    public GameObject nativeEkrani;
    public GameObject nativeSliderGO;
    public UISlider nativeSlider;
    float sliderTimer;
    public GameObject native_SpawnButton;
    public UILabel respawnTimeText_Native;

    Coroutine _NativeEkran;
    bool nativeCoroutineActive;
    bool zorunluSpawnAktif;
    #endregion

    #region Tutor
    [Header("-Tutor-")]
    public GameObject rentIdentificator;
    bool rentTutor;
    int playedGameCount;


    public GameObject tutorEndedGO;

    public GameObject tutorGO;

    public GameObject moveButton;
    public GameObject rotateButton;

    public GameObject fireTutorInfo;
    public GameObject reloadTutorInfo;
    public GameObject aimTutorInfo;
    public GameObject changeTutorInfo;
    public GameObject healthTutorInfo;

    public GameObject reloadTutorFinger;
    public GameObject aimTutorFinger;
    public GameObject changeTutorFinger;
    public GameObject healthTutorFinger;
    bool fireTutorEnded = true;
    bool reloadTutorEnded = true;
    bool aimTutorEnded = true;
    bool changeTutorEnded = true;
    bool healthTutorEnded = true;

    public GameObject fireButtonGO;
    public GameObject reloadButtonGO;
    public GameObject aimButtonGO;
    public GameObject changeButtonGO;
    public GameObject healthButtonGO;
    public bool tutorActive;
    #endregion

    #region Chat
    [Header("-CHAT-")]
    public GameObject chatInputGO;
    public UILabel inputTextChat;
    public UILabel[] chatMessages;
    public UIInput uiInputChat;
    string composeText = string.Empty;

    #endregion

    #region KILLCAM
    [Header("-KILL CAM-")]
    public GameObject killCamGO;
    public UILabel killerName;
    public int gunID;
    public UILabel gunName;
    public UILabel gunLevel;
    public UILabel armorLevel;
    public GameObject[] killCamGuns;
    public string[] gunNames;
    public UISlider damageSlider;
    public UISlider enemyHealthSlider;
    public UILabel enemyHealth_Text;
    public UISlider enemyArmorSlider;
    public UILabel enemyArmor_Text;
    public UILabel damageText;
    #endregion

    #region Player HP/ARMOR/XP

    [Header("-Player HP/ARMOR-")]
    public GameObject playerHealthArmorGO;
    public UISlider hpSlider;
    public UISlider armorSlider;
    public UILabel armorText;
    public GameObject questCompletedGO;

    public GameObject hpEffect;
    public TweenAlpha hpEffectTweenAlpha;
    public GameObject hpVampireEffect;
    public TweenAlpha hpVampireTweenAlpha;
    public GameObject armorVampireEffect;
    public TweenAlpha armorVampireTweenAlpha;
    public GameObject canDoldurEffect;
    public GameObject armorRegeneretionEffect;


    public UILabel[] hudTexts;
    public TweenPosition[] hudTextTweenPos;
    public TweenAlpha[] hudTextTweenAlpha;
    public TweenScale[] hudTextTweenScale;
    int hudExtra;
    #endregion

    #region QUEST
    public GameObject QuestlerGO;
    public TweenScale questTween;
    public GameObject questIcon_Aktif;
    public GameObject questIcon_Pasif;

    public UISlider questSlider_0;
    public UISlider questSlider_1;
    public UISlider questSlider_2;

    public UILabel questLabelSlider_0;
    public UILabel questLabelSlider_1;
    public UILabel questLabelSlider_2;

    public UILabel questLabelTitle_0;
    public UILabel questLabelTitle_1;
    public UILabel questLabelTitle_2;
    #endregion

    #region SniperZoom

    public GameObject sniperScope;

    #endregion

    #region Other UI

    public UISlider fireSlider;
    public GameObject aimHitGO;

    #endregion

    #region  SonucUI

    public GameObject screenShotGo;
    public GameObject facebookShareItems;

    public GameObject doubleButton;

    public UILabel toplamRewardText;
    public UILabel toplamXPText;
    public UILabel X2totalCoinText;
    public UILabel X2totalXPText;

    public UILabel kill_sayisi;
    public UILabel kill_reward;
    public UILabel double_sayisi;
    public UILabel double_reward;
    public UILabel triple_sayisi;
    public UILabel triple_reward;
    public UILabel quadro_sayisi;
    public UILabel quadro_reward;
    public UILabel penta_sayisi;
    public UILabel penta_reward;
    public UILabel headshot_sayisi;
    public UILabel headshot_reward;
    public UILabel victory_reward;
    public UILabel random_reward;
    public UILabel manuelFire_reward;



    bool randomMode;
    int victoryState;

    int toplananCoin;
    int toplananCoinDouble;
    int toplananXpDouble;

    #endregion


    #region HEALTH KALAN TEXT
    public UILabel healthKalanLabel;
    public GameObject healthAlarm;

    #endregion

    #region GAME TIME 1 DAKIKA KALDI

    public int toplamCanKutusu;

    #endregion

    #region SPAWNBUTTON KONTROL

    public GameObject spawnButtonInGame;
    public GameObject spawnButtonDM;

    #endregion



    #region EXTRA addCOINTotalGO

    public GameObject coinTotalGO;
    public UILabel toplamCoinText;



    #endregion

    #region COIN XP GIDEN

    public GameObject coinGidenSpinGo;
    public GameObject coinGidenGo;
    public GameObject xpGidenGo;
    public GameObject doubleCoinGidenGo;
    public GameObject doubleXpGidenGo;
    #endregion

    #region Kill Event UI 

    bool kanEffectEkranAktif;
    public GameObject kanEffectEkranGo;
    public TweenAlpha kanEffectEkran_TweenAlpha;

    public GameObject comboKillGO;
    public GameObject comboKill_one;
    public GameObject comboKill_double;
    public GameObject comboKill_triple;
    public GameObject comboKill_quad;
    public GameObject comboKill_penta;

    public GameObject comboKill_Mega;
    public GameObject comboKill_Moster;
    public GameObject comboKill_Ultra;
    public GameObject comboKill_HolyShit;
    public GameObject comboKill_Headshot;

    public UILabel combotext;
    public UILabel comboKillSayisitext;
    #endregion

    #region STRIKE
    public GameObject[] strikeGO;
    public UILabel[] strikeLabel;
    #endregion

    #region Burning;

    public UISprite odulEffectSprite;
    #endregion

    #region ULKEBAYRAK
    public UlkeInfo ulkeInfo;
    #endregion

    #region TDM
    public GameObject teamASprite;
    public GameObject teamBSprite;

    public GameObject teamASpriteInGame;
    public GameObject teamBSpriteScoreInGame;

    public UILabel teamAtext;
    public UILabel teamBtext;
    #endregion

    #region Bots UI RELATED
    public bool botlu;
    #endregion

    public UILabel[] vuranNGUI;
    public UILabel[] vurulanNGUI;
    public GameObject[] kullanilanSilahNGUI0;
    public GameObject[] kullanilanSilahNGUI1;
    public GameObject[] kullanilanSilahNGUI2;
    public GameObject[] kullanilanSilahNGUI3;
    public GameObject[] kullanilanSilahNGUI4;
    public GameObject[] reportBG;

    #region RESPAWN TIME

    public UILabel respawnTimeText_first;
    public UILabel respawnTimeText;
    public UILabel respawnTimeTextDeathInGame;
    public UILabel respawnTimeText_TDM_End;
    public UILabel respawnTimeText_Result;

    #endregion
    public GameObject butonlar;
    public GameObject butonlarEnd;
    public GameObject xpBarGO;
    public UILabel hpText, WeaponAndAmmoText;
    public UISprite fireButton, aimButton, reloadButton, weaponButton, healthButton, jumpButton;
    public GameObject rootOfAnchors;

    #region SCORE

    public UILabel scoreLabel_A;
    public UILabel scoreLabel_B;
    public UILabel timeLabel;


    #endregion


    public RoomController rc;
    public GameObject PanelTDM;
    public GameObject scoreboardPanelFFA;
    public TweenScale tdmScoreboard_TweenScale;
    public TweenScale tdmResult_TweenScale;
    public GameObject canvasObje;
    public MultiplayerChat multiplayerChatScript;
    public GameObject inGamePanel;
    /// <summary>
    /// Singleton reference assigned in Start, so it is null to any reader that runs before this
    /// component's Start.
    /// </summary>
    public static NGUI_Control Static;


    int ulkeInt;
    int rakipUlkeInt;
    bool ghostMode;
    int playerTeam;
    bool quickPlayMode;
    /// <summary>
    /// Static, so it outlives this instance; Start resets it to false each time it runs.
    /// </summary>
    public static bool coinVerdi;
    public static int toplananXp;
    float playerXP;
    int toplamCoin;
    public static bool odulKazandiMi;

    bool zamanDoluyor;
    int HP;
    int ARMOR;
    int mapIndex;
    int ghostPlayerTeamInt;
    float energyBarSayac = 2;


    Coroutine _zorunluSpawn;
    Coroutine _zorunluSpawnSkip;
    Coroutine _SkipBoard;

    bool skip;

    int originXp = 40;
    bool resetBar = true;

    int spawnTime;
    int spawnTimeSkip;

    #region Skills
    public bool vampireMode;
    public bool criticalChanceModeActive;
    public bool criticalBulletActive;
    public bool headHunterSkillActive;
    public bool armorHitSkillActive;
    #endregion


    bool healGenerationAktif;
    bool armorRegenenerationAktif;

    bool questTitleBelirle;
    float questSliderValue_0, questSliderValue_1, questSliderValue_2;

    public bool sonucAnnouncerAktif = true;

    int totalWin, totalLose, totalDraw;

    /// <summary>
    /// Scratch flags shared by ListWeapons and ChooseWeaponToRent; every call overwrites them, so
    /// their values only mean something inside the call that set them.
    /// </summary>
    bool satilikDurum;
    bool kiralikDurum;
    int gelenSilah;
    int silahIndex;

    /// <summary>
    /// Degree offset added to every angle computed in ShowDamageIndicator; public so it can be
    /// tuned in the Inspector.
    /// </summary>
    public float aciTest;
    float atan2;
    /// <summary>
    /// Handle of the running fade, kept so a new hit can stop it before starting another.
    /// </summary>
    Coroutine IndicatorSpriteReference;
    /// <summary>
    /// Fallback only: Start replaces it with "ArmorValue" from PlayerPrefs, which also defaults to
    /// 150.
    /// </summary>
    int maxArmor = 150;

    void Start()
    {
        // Flags are stored as ints; only exactly 1 counts as ranked, and a missing key means
        // unranked.
        rankedGame = PlayerPrefs.GetInt("Ranked", 0) == 1;

        
        singleModeActive = PlayerPrefs.GetInt("SingleMode", 0) == 1;
        // Single-player hides the score and TDM scoreboard and shows the single-player parent; the
        // else branch reverses the scoreboard and parent but leaves scoreGO as it was.
        if (singleModeActive) {
            scoreGO.SetActive(false);

            SoundController.Static.BackgroundMusic_Singleplayer(true);
            PanelTDMscoreboard.SetActive(false);
            singleplayerParent.SetActive(true);
        }
        else {
            SoundController.Static.BackgroundMusic_Singleplayer(false);
            PanelTDMscoreboard.SetActive(true);            
            singleplayerParent.SetActive(false);
        }
        
        coinVerdi = false;
        
        Static = this;
        // Clears the collected-XP counter at the start of every match.
        PlayerPrefs.SetInt("ToplananEXP", 0);
        // Lookup by exact name: the room controller must already exist as an instantiated
        // "(Clone)"; if Find returns null, the GetComponent call throws and the rest of Start
        // never runs.
        rc = GameObject.Find("_RoomController(Clone)").GetComponent<RoomController>();
        multiplayerChatScript = GameObject.Find("_RoomController(Clone)").GetComponent<MultiplayerChat>();
        // ghostMode accepts any nonzero value, unlike ranked and single mode which need exactly 1;
        // QuickPlayMode counts as on when its key is missing.
        ghostMode = PlayerPrefs.GetInt("ghostMode", 0) != 0;
        quickPlayMode = PlayerPrefs.GetInt("QuickPlayMode", 1) == 1;
        teamASpriteInGame.SetActive(false);
        teamBSpriteScoreInGame.SetActive(false);
        toplamCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        toplamCoinText.text = "" + toplamCoin;
        SpawnButtonlariniKapat();

        StartCoroutine(ZamanKontrol());

        // The build index of the active scene serves as the map index.
        mapIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;


        // A missing or zero "Tutor" key means tutorial mode, so a player with no saved value
        // starts in the tutorial.
        tutorActive = PlayerPrefs.GetInt("Tutor", 0) == 0;
        // Tutorial mode hides the canvas and the fire, reload, aim, change and health buttons and
        // turns on auto fire; KontrolLoad runs only outside the tutorial.
        if (tutorActive)
        {
            tutorGO.SetActive(true);
            canvasObje.SetActive(false);
            fireButtonGO.SetActive(false);
            reloadButtonGO.SetActive(false);
            aimButtonGO.SetActive(false);
            changeButtonGO.SetActive(false);
            healthButtonGO.SetActive(false);
            autoFire = true;
            Debug.Log("Tutor");

        }
        else
        {
            KontrolLoad();
            tutorGO.SetActive(false);
        }

        maxArmor = PlayerPrefs.GetInt("ArmorValue", 150);


        StartCoroutine(QuestUpdate());
        StartCoroutine(UIRESET());
        StartCoroutine(ActionUpdate());
        StartCoroutine(ChatUpdate());
        SettingLoad();
        StartCoroutine(EnergyBarUpdate());
        rankGO.SetActive(false);
        StartKanEfectCheck();

        StartCoroutine(HealthRegeneretion());
        StartCoroutine(ArmorRegeneretion());

        // Runs last, after Static and the PlayerPrefs flags have been set.
        CheckRentTutor();
    }


    void CheckRentTutor()
    {
        rentTutor = PlayerPrefs.GetInt("rentTutor", 0) == 1;
        // Games played is the sum of the three stat keys: 2 wins, 1 loss and 0 draws give 3, so
        // the hint shows unless "rentTutor" is 1, while with 0 games played it stays hidden.
        playedGameCount = PlayerPrefs.GetInt("Win_Stat",0) + PlayerPrefs.GetInt("Lose_Stat", 0) + PlayerPrefs.GetInt("Draw_Stat", 0);
        if (rentTutor == false && playedGameCount > 0)
        {
            rentIdentificator.SetActive(true);
        }
        else
        {
            rentIdentificator.SetActive(false);
        }
    }

    /// <summary>
    /// Persists the rent tutorial as done and reruns the check so the hint is hidden at once.
    /// </summary>
    void RentTutorCompleted()
    {

        PlayerPrefs.SetInt("rentTutor", 1);
        CheckRentTutor();
    }

    /// <summary>
    /// Shows each inventory slot that is bought or rented, then checks the toggle of the saved
    /// primary weapon and lays out the grid.
    /// </summary>
    public void ListWeapons(){
		for(int i=0;i<gunsInventory.Length;i++){
			silahIndex = i + 5;
			// Bought keys are offset by 5 while rented keys use the slot itself: slot 3 is bought
			// at "SilahAlindi8" and rented at "SilahKiralandi3".
			satilikDurum = PlayerPrefs.GetInt("SilahAlindi"+(i+5),0) != 0;
			kiralikDurum = PlayerPrefs.GetInt("SilahKiralandi"+i,0) != 0;
			if(!satilikDurum && !kiralikDurum){
                gunsInventory[i].SetActive(false);
			}
			else{

				gunsInventory[i].SetActive(true);
			}
		}
        gelenSilah = PlayerPrefs.GetInt("AnaSilah",0);
        Debug.Log("ListWeapons gelenSilah :" + gelenSilah);
        satilikDurum = PlayerPrefs.GetInt("SilahAlindi"+(gelenSilah+5),0) != 0;
		kiralikDurum = PlayerPrefs.GetInt("SilahKiralandi"+gelenSilah,0) != 0;
        // When the saved primary is neither bought nor rented, the slot in "AnaSilahSonsuz" is
        // selected instead.
        if (!satilikDurum && !kiralikDurum)
        {
            gelenSilah = PlayerPrefs.GetInt("AnaSilahSonsuz", 0);
        }
		// All toggles are cleared first, so at most one ends up on; none is on if gelenSilah lies
		// outside the array.
		for(int i=0;i<gunsInventory.Length;i++){
            gunsToggles[i].value = false;
            gunsToggles[i].startsActive = false;
		}
		for(int i=0;i<gunsInventory.Length;i++){
			if(i == gelenSilah){
                gunsToggles[i].value = true;
                gunsToggles[i].startsActive = true;
			}
		}
        // Repositioned after the SetActive calls so the grid lays out the set of slots just shown
        // or hidden.
        gunsGrid.Reposition();
    }

    /// <summary>
    /// Saves a visible, checked slot as "AnaSilah"; if several toggles are on the last one wins,
    /// and if none is on the old value stays, while ResetWeapons is called in every case.
    /// </summary>
    public void SelectWeaponOnInventory(){
		for(int i=0;i<gunsInventory.Length;i++){
			if (gunsInventory[i].activeInHierarchy)
			{
                if (gunsToggles[i].value)
				{
                    PlayerPrefs.SetInt ("AnaSilah", i);
                    Debug.Log("SelectWeaponOnInventory AnaSilah: " + i);

                }
			}
        }
        rc.bm.ResetWeapons();
    }

    public void ShowDamageIndicator(Vector3 target, Transform playerTransform)
    {
        // Moves the hit source into the player's local space so the angle is measured from the way
        // the player faces.
        Vector3 localTarget = playerTransform.InverseTransformPoint(target);

        // Atan2(x, z) measures from the forward axis: a source straight ahead gives 0°, one to the
        // right (x = 1, z = 0) gives 90°, one behind (x = 0, z = -1) gives 180°.
        float angleTarget = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
        angleTarget += aciTest;
        // The sprite is turned around its Z axis by the angle plus aciTest, with a fixed 180° flip
        // on Y.
        IndicatorTransform.localEulerAngles = new Vector3(0f, 180f, angleTarget);

        // Stopping the previous fade makes each hit restart the fade from full alpha rather than
        // run two fades on one sprite.
        if(IndicatorSpriteReference != null)
        {
            StopCoroutine(IndicatorSpriteReference);
        }
            
        IndicatorSpriteReference = StartCoroutine(IndicatorSprite());
    }

    IEnumerator IndicatorSprite()
    {
        // Linear fade over about one second: alpha = 1 - elapsed, so 0.25 s in gives 0.75; once
        // elapsed passes 1 the rotation is reset to 0 and the coroutine ends, with the last alpha
        // near but not exactly 0.
        float zaman = 0;
        float alpha;
        while (true)
        {
            if (zaman > 1)
            {
                IndicatorTransform.localEulerAngles = new Vector3(0f, 180f, 0);
                break;
            }
            alpha = 1f - zaman;
            zaman += Time.deltaTime / 1f;
            indicatorSprite.alpha = alpha;
            yield return null;
        }
    }

    #region SilahKirallamaTutorialYonlendirici

    /// <summary>
    /// Sends a "LevelFinished" custom event through Unity Analytics with the level under the
    /// "Level" key.
    /// </summary>
    void AnalyticLevelReport(int level)
    {
        var eventvalues = new Dictionary<string, object>();
        eventvalues.Add("Level", level);
        UnityEngine.Analytics.Analytics.CustomEvent("LevelFinished", eventvalues);
    }
    
    /// <summary>
    /// Tries up to 30 random rental candidates and offers the first one that is neither bought nor
    /// rented. If all 30 draws hit owned weapons, the offer stays hidden. The keys are those of the
    /// slot GiveWeapon grants: index + 3 (index + 4 past 8, slot 12 is skipped), bought at slot + 5.
    /// </summary>
    void ChooseWeaponToRent()
    {
       
        for (int i = 0; i < 30; i++)
        {
            // The int overload of Random.Range excludes its maximum, so draws run from 0 to Length
            // - 1; the switch below names only indices 0 to 11.
            rentWeaponRandom = UnityEngine.Random.Range(0, weaponIconsForRent.Length);
            // Worked keys: a draw of 9 checks "SilahAlindi18" for a purchase and
            // "SilahKiralandi13" for a rental.
            satilikDurum = PlayerPrefs.GetInt("SilahAlindi" + (rentWeaponRandom + (rentWeaponRandom > 8 ? 9 : 8)), 0) != 0;
            kiralikDurum = PlayerPrefs.GetInt("SilahKiralandi" + (rentWeaponRandom + (rentWeaponRandom > 8 ? 4 : 3)), 0) != 0;
            if (!satilikDurum && !kiralikDurum)
            {

                // Shows only the icon of the drawn weapon and hides every other one.
                for (int a = 0; a < weaponIconsForRent.Length; a++)
                {
                    if (rentWeaponRandom == a)
                    {
                        weaponIconsForRent[a].SetActive(true);
                    }
                    else
                    {
                        weaponIconsForRent[a].SetActive(false);
                    }
                }
                // The icons and name are still set, but the offer panel appears only when an ad is
                // ready and the match is not single-player.
                if (UnityAds.Static.gostermeyeHazir && !singleModeActive)
                {
                    rentOfferGo.SetActive(true);
                }
                else
                {
                    rentOfferGo.SetActive(false);
                }

                // These names are looked up by the random index: the names GiveWeapon shows for the
                // gun it grants for the same index.
                switch (rentWeaponRandom)
                {
                    default:
                        break;
                    case 0:
                        weaponNameToRent.text = "UMP";
                        break;
                    case 1:
                        weaponNameToRent.text = "P90";
                        break;
                    case 2:
                        weaponNameToRent.text = "FAMAS";
                        break;
                    case 3:
                        weaponNameToRent.text = "GALIL";
                        break;
                    case 4:
                        weaponNameToRent.text = "AK 47";
                        break;
                    case 5:
                        weaponNameToRent.text = "M4A1";
                        break;
                    case 6:
                        weaponNameToRent.text = "SG 552";
                        break;
                    case 7:
                        weaponNameToRent.text = "AUG";
                        break;
                    case 8:
                        weaponNameToRent.text = "M249";
                        break;
                    case 9:
                        weaponNameToRent.text = "G3";
                        break;
                    case 10:
                        weaponNameToRent.text = "SG 550";
                        break;
                    case 11:
                        weaponNameToRent.text = "AWP";
                        break;
                }
                return;
            }else
            rentOfferGo.SetActive(false);
        }
    }
    public void RentWeapon()
    {
        // When this client is master and others are in the room, the master role passes to the
        // next player before the video ad starts; if that throws, the error is logged and the rest
        // still runs.
        if (PhotonNetwork.isMasterClient)
        {
            if (PhotonNetwork.playerList.Length > 1)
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
        }
        // Hides the banner, marks the rent tutorial done, closes the offer and starts the in-game
        // rent video, in that order.
        AdmobManager.Instance.HideBanner();
        RentTutorCompleted();
        rentOfferGo.SetActive(false);
        UnityAds.Static.VideoReklami_RentInGame();
        SoundController.Static.PlayClickSound();

    }

    public void GiveWeapon()
    {
        // Equips the drawn weapon by writing its slot to "AnaSilah" and sets its rental key,
        // storing 3 for indices 0 and 1 and 2 for the rest; an index above 11 matches no case, so
        // only the ListWeapons refresh runs.
        switch (rentWeaponRandom)
        {
            case 0:
                PlayerPrefs.SetInt("AnaSilah", 3);
                PlayerPrefs.SetInt("SilahKiralandi" + 3, 3);
                weaponNameToRent.text = "UMP";
                break;
            case 1:
                PlayerPrefs.SetInt("AnaSilah", 4);
                PlayerPrefs.SetInt("SilahKiralandi" + 4, 3);
                weaponNameToRent.text = "P90";
                break;
            case 2:
                PlayerPrefs.SetInt("AnaSilah", 5);
                PlayerPrefs.SetInt("SilahKiralandi" + 5, 2);
                weaponNameToRent.text = "FAMAS";
                break;
            case 3:
                PlayerPrefs.SetInt("AnaSilah", 6);
                PlayerPrefs.SetInt("SilahKiralandi" + 6, 2);
                weaponNameToRent.text = "GALIL";
                break;
            case 4:
                PlayerPrefs.SetInt("AnaSilah", 7);
                PlayerPrefs.SetInt("SilahKiralandi" + 7, 2);
                weaponNameToRent.text = "AK 47";
                break;
            case 5:
                PlayerPrefs.SetInt("AnaSilah", 8);
                PlayerPrefs.SetInt("SilahKiralandi" + 8, 2);
                weaponNameToRent.text = "M4A1";
                break;
            case 6:
                PlayerPrefs.SetInt("AnaSilah", 9);
                PlayerPrefs.SetInt("SilahKiralandi" + 9, 2);
                weaponNameToRent.text = "SG 552";
                break;
            case 7:
                PlayerPrefs.SetInt("AnaSilah", 10);
                PlayerPrefs.SetInt("SilahKiralandi" + 10, 2);
                weaponNameToRent.text = "AUG";
                break;
            case 8:
                PlayerPrefs.SetInt("AnaSilah", 11);
                PlayerPrefs.SetInt("SilahKiralandi" + 11, 2);
                weaponNameToRent.text = "M249";
                break;
            case 9:
                PlayerPrefs.SetInt("AnaSilah", 13);
                PlayerPrefs.SetInt("SilahKiralandi" + 13, 2);
                weaponNameToRent.text = "G3";
                break;
            case 10:
                PlayerPrefs.SetInt("AnaSilah", 14);
                PlayerPrefs.SetInt("SilahKiralandi" + 14, 2);
                weaponNameToRent.text = "SG 550";
                break;
            case 11:
                PlayerPrefs.SetInt("AnaSilah", 15);
                PlayerPrefs.SetInt("SilahKiralandi" + 15, 2);
                weaponNameToRent.text = "AWP";
                break;
        }
        // Re-reads the keys just written so the new weapon appears in the inventory with its
        // toggle checked.
        ListWeapons();
    }

        
    #endregion

    
    #region SKILLS 
    /// <summary>
    /// Copies each skill flag of the equipped weapon's stats into a PlayerPrefs int (1 or 0) and,
    /// for most, into a field; zoomSkill and chargeShotSkill are written only to PlayerPrefs.
    /// </summary>
    public void SkillUpdate()
    {
        // For example, "AnaSilah" 3 reads weaopanStats[8].
        equippedPrimaryIndex = PlayerPrefs.GetInt("AnaSilah", 0) + 5;

        if (weaopanStats[equippedPrimaryIndex].vampireHitSkill)
        {
            PlayerPrefs.SetInt("vampireHitSkill",1);
            vampireMode = true;
        }
        else
        {
            PlayerPrefs.SetInt("vampireHitSkill",0);
            vampireMode = false;
        }

        if (weaopanStats[equippedPrimaryIndex].healthRegenerationSkill)
        {
            PlayerPrefs.SetInt("healthRegenerationSkill",1);
            healGenerationAktif = true;
        }
        else
        {
            PlayerPrefs.SetInt("healthRegenerationSkill",0);
            healGenerationAktif = false;
        }

        if (weaopanStats[equippedPrimaryIndex].armorRegenenerationSkill)
        {
            armorRegenenerationAktif = true;
            PlayerPrefs.SetInt("armorRegenenerationSkill", 1);
        }
        else
        {
            armorRegenenerationAktif = false;
            PlayerPrefs.SetInt("armorRegenenerationSkill", 0);
        }

        if (weaopanStats[equippedPrimaryIndex].criticalStrikeChanceSkill)
        {
            PlayerPrefs.SetInt("criticalStrikeChanceSkill",1);
            criticalChanceModeActive = true;
        }
        else
        {
            PlayerPrefs.SetInt("criticalStrikeChanceSkill", 0);
            criticalChanceModeActive = false;
        }
        
        if (weaopanStats[equippedPrimaryIndex].criticalBulletSkill)
        {
            PlayerPrefs.SetInt("criticalBulletSkill",1);
            criticalBulletActive = true;
        }
        else
        {
            PlayerPrefs.SetInt("criticalBulletSkill", 0);
            criticalBulletActive = false;
        }

        if (weaopanStats[equippedPrimaryIndex].armorHitSkill)
        {
            PlayerPrefs.SetInt("armorHitSkill",1);
            armorHitSkillActive = true;
        }
        else
        {
            PlayerPrefs.SetInt("armorHitSkill", 0);
            armorHitSkillActive = false;
        }

        if (weaopanStats[equippedPrimaryIndex].zoomSkill)
        {
            PlayerPrefs.SetInt("zoomSkill", 1);
        }
        else
        {
            PlayerPrefs.SetInt("zoomSkill", 0);
        }

        if (weaopanStats[equippedPrimaryIndex].headHunterSkill)
        {
            PlayerPrefs.SetInt("headHunterSkill", 1);
            headHunterSkillActive = true;
        }
        else
        {
            PlayerPrefs.SetInt("headHunterSkill", 0);
            headHunterSkillActive = false;
        }

        // Speeds are rebuilt from the stored originals rather than added to the current ones, so
        // repeated calls do not stack the 0.8 bonus; RoomController.Static.ourPlayer must exist
        // here.
        if (weaopanStats[equippedPrimaryIndex].speedMoveSkill)
        {
            PlayerPrefs.SetInt("speedMoveSkill", 1);
            RoomController.Static.ourPlayer.fpsController.walkSpeed = RoomController.Static.ourPlayer.originWalkSpeed + 0.8f;
            RoomController.Static.ourPlayer.fpsController.runSpeed = RoomController.Static.ourPlayer.originRunSpeed + 0.8f;


        }
        else
        {
            PlayerPrefs.SetInt("speedMoveSkill", 0);
            RoomController.Static.ourPlayer.fpsController.walkSpeed = RoomController.Static.ourPlayer.originWalkSpeed;
            RoomController.Static.ourPlayer.fpsController.runSpeed = RoomController.Static.ourPlayer.originRunSpeed;
        }

        if (weaopanStats[equippedPrimaryIndex].chargeShotSkill)
        {
            PlayerPrefs.SetInt("chargeShotSkill", 1);
        }
        else
        {
            PlayerPrefs.SetInt("chargeShotSkill", 0);
        }

        // The kit total (2 with the skill, otherwise 1) is assigned before CanKutusuReset is
        // called.
        if (weaopanStats[equippedPrimaryIndex].extraHeathKitSkill)
        {
            toplamCanKutusu = 2;
            CanKutusuReset();
            PlayerPrefs.SetInt("extraHeathKitSkill", 1);
        }
        else
        {
            toplamCanKutusu = 1;
            CanKutusuReset();
            PlayerPrefs.SetInt("extraHeathKitSkill", 0);
        }
    }

    #endregion
}
