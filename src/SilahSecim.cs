/*
 * Runs a weapon shop screen where players browse guns by category, buy, rent, equip and upgrade
 * them, and upgrade a single armour item, with ownership, levels, rent uses and equip choices kept
 * in PlayerPrefs keys. The select and panel methods set the static gunIndex, and
 * SilahUpgradeBuyControl, the central refresh, rebuilds stats, stars, prices and button states
 * from the saved keys for that index. An upgrade first passes a confirm step or a balance check.
 * The TryUpgrade coroutine then charges coins or gold, rolls against the base chance plus any
 * boosts, and saves one more level on success. Equip writes the secondary or primary keys, then
 * calls SkillUpdate and the refresh so they read the new choice; RentControl and InvertoryUpdate
 * read the same keys in Start.
 */
using UnityEngine;
using System.Collections;

public class SilahSecim : MonoBehaviour {

	//Skill
	public GameObject upgradeIconPara;
	public GameObject upgradeIconAltin;
	public GameObject upgradeIconParaSoru;
	public GameObject upgradeIconAltinSoru;


	//skillsssss
	public GameObject upgradeIconParaArmor;
	public GameObject upgradeIconAltinArmor;

	public UILabel rentTimeText;

	/// <summary>
	/// Skill icons for the viewed gun; SkillInfoUpdate shows each one only when the matching
	/// WeaponStats flag is set, then lays out skillGrid again.
	/// </summary>
	public GameObject vampireHitGO;
	public GameObject healthRegeneretionGO;
	public GameObject healthKitGO;
	public GameObject scopeGO;
	public GameObject speedGO;
	public GameObject criticalChanceGO;
	public GameObject criticalBulletGO;
	public GameObject armorVampireGO;
	public GameObject armoregenerationGO;
	public GameObject headHunterGO;
	public UIGrid skillGrid;

    [Header("SILAH GOSTER")]
	public UILabel gunLvlText;
	public UILabel gunLvlText_Upgrade;
	/// <summary>
	/// Enabled during the gun upgrade animation in TryUpgrade and UpgradeEffect, then disabled
	/// again, with upgradeMuzzle shown for the same span.
	/// </summary>
	public TweenPosition silahSahnesi_TweenPos;
	public GameObject upgradeMuzzle;
	/// <summary>
	/// One star per upgrade level for the normal and upgrade views. StarDuzenle and
	/// ArmorUpgradeCheck clear every star and then enable the first N, so starsUpgrade must be at
	/// least as long as stars and both must cover the highest level reached.
	/// </summary>
	public UIButton[] stars;
	public UIButton[] starsUpgrade;

	//silah sorgu
	public GameObject equipBildirimGo;
	/// <summary>
	/// Level requirement labels matched by position to weaopanStats, so this array must not be
	/// longer than it.
	/// </summary>
	public UILabel[] gunLevelText;
	public UILabel gunName;
	/// <summary>
	/// Stats for every gun, indexed by gunIndex: the select methods use 0 to 4 for pistols, 5 to 9
	/// for SMGs, 10 to 14 for rifles, 15 to 17 for shotguns and 18 to 20 for snipers. Indexes from
	/// 5 up are primaries, and their saved primary keys store gunIndex minus 5.
	/// </summary>
	public WeaponStats[] weaopanStats;
	/// <summary>
	/// Armour uses the same stats type: upgradeDamage holds the armour gained per level,
	/// upgradeCost the price per level and upgradeChance[0] the chance lost per level.
	/// </summary>
	public WeaponStats armorStat;
    public UIToggle[] pistolToggles;
    public UIToggle[] smgToggles;
    public UIToggle[] rifleToggles;
    public UIToggle[] sniperToggles;
    public UIToggle[] shotgunToggles;
    public GameObject pistolTable;
    public GameObject smgTable;
    public GameObject rifleTable;
    public GameObject sniperTable;
    public GameObject shotgunTable;
    public GameObject armorTable;
	public GameObject gunStatButtons;
	public GameObject armorStatButtons;
    public GameObject pistolModels;
    public GameObject smgModels;
    public GameObject rifleModels;
    public GameObject sniperModels;
    public GameObject shotgunModels;

	/// <summary>
	/// Set in Awake, so Static is ready before any Start runs.
	/// </summary>
	public static SilahSecim Static;
	public GameObject videoYokEkrani;
	public GameObject odulAldinEkrani;
	public GameObject silahSahnesi;
	public UILabel damageText;
	public UILabel damageText_Max;
	/// <summary>
	/// Base damage plus every one of the maxUpgrade damage steps, shown as the ceiling next to the
	/// current damage.
	/// </summary>
	float maxDamage;
	public UILabel fireRateText;
	public UILabel mobilityText;
	public UILabel armorText;

	public UILabel damagePlusText;
	public UILabel fireRatePlusText;
	public UILabel mobilityPlusText;
	public UILabel capatityPlusText;
	public UILabel armorPlusText;
	/// <summary>
	/// Armour before any upgrade is 150; each reached level adds its upgradeDamage step, truncated
	/// to int.
	/// </summary>
	int armorValue=150;
	public UISlider armorSlider;
	public UISlider damageSlider;
	public UISlider fireRateSlider;
	public UISlider mobilitySlider;
	public UILabel capacityText;
	public UILabel reloatTimeText;
	public UILabel odemeText;
	public UILabel upgradeOdemeText_Chance;
	public UILabel upgradeOdemeText_Cost;
	/// <summary>
	/// Main shop panel; every popup hides it when shown, and the close and OK handlers show it
	/// again with its open animation.
	/// </summary>
	public GameObject silahEkrani;
	public GameObject satisEkrani;
	public GameObject satisEkraniUpgrade;
	public GameObject upgradeSuccessEkrani;
	public GameObject upgradeFailedEkrani;
	public GameObject yetersizParaEkrani;
	public GameObject yetersizGoldEkrani;
	public UIButton euippedButton;



	/// <summary>
	/// Index of the gun being viewed. Being static, it keeps its value across instances, so the
	/// first refresh in Start uses whatever gun was last shown, before Mac10 selects index 5.
	/// </summary>
	public static int gunIndex;
	/// <summary>
	/// Position within each category's model array, set by the select methods to gunIndex minus
	/// that category's offset.
	/// </summary>
	public static int pistolIndex;
    public static int smgIndex;
    public static int rifleIndex;
    public static int sniperIndex;
    public static int shotgunIndex;
	/// <summary>
	/// Highest gun level. upgradeDamage, upgradeCost and upgradeChance must hold at least this many
	/// entries, because StatsPlusUpdate sums indices 0 to 49 for every gun shown.
	/// </summary>
	int maxUpgrade = 50;
	/// <summary>
	/// Remaining rent uses, read only for the rented label.
	/// </summary>
	int rentCount;
	public UILabel rentCountLabel;

	public GameObject rentButtonGO;
	public UILabel rentedText;
	public GameObject buy_30_ButtonGO;
	public GameObject buyButtonGO;
	public GameObject skinButtonGO;
	public GameObject yetersizGunLvl;
	public GameObject upgradeButtonGO;
	public GameObject armorUpgradeButtonGO;
	public UIButton updateButton;
	public GameObject equipButtonGO;

	public GameObject[] pistols;
    public GameObject[] smgs;
	public GameObject[] rifles;
	public GameObject[] snipers;
	public GameObject[] shotguns;
    public Material[] gunMaterials;
	/// <summary>
	/// State of the viewed gun, reloaded from PlayerPrefs at each refresh; silahKiralik is true
	/// while the saved rent count is non-zero.
	/// </summary>
	bool silahAlindi;
	bool silahKiralik;
	int silahSeviye;
	int armorSeviye;

    //ONLY EDITOR
	public bool sil;

	/// <summary>
	/// Buy price per gunIndex, checked by SatisEkraniAcBuy and charged by Buy.
	/// </summary>
	public int[] gunPrices;
	public int gun0upgrade1price;
	public int gun0upgrade2price;
	public float[] gun0upgrade0power;
	public float[] gun0upgrade1power;
	public float[] gun0upgrade2power;

	/// <summary>
	/// Cached balances; each affordability check re-reads its balance right before comparing, so an
	/// old value here does not decide a purchase.
	/// </summary>
	public static int totalCoin;
	public static int totalGold;
    public int anlikBuyPrice;
	public UILabel armorPriceText;
	public UILabel upgradePriceText;
	public UILabel upgradeChanceText;
	/// <summary>
	/// upgradeChance is the base percent for the current gun or armour level, upgradeChance_extra
	/// adds 10 per boost taken, and totalUpgradeChance is their sum, compared with the roll in
	/// TryUpgrade.
	/// </summary>
	int upgradeChance;
	int upgradeChance_extra;
	int totalUpgradeChance;
    /// <summary>
    /// Pairs of boost buttons: the video object shows while a boost is still available and the
    /// active object once it is taken; TryUpgrade puts all three pairs back to the video state.
    /// </summary>
    public GameObject chanceVideoGO;
    public GameObject chanceActiveGO;
    public GameObject chanceVideoGO_1;
    public GameObject chanceActiveGO_1;
    public GameObject chanceVideoGO_2;
    public GameObject chanceActiveGO_2;
	int randomUpgrade;

	public UILabel buyPriceText;
	public UILabel totalCoinText;

	int equippedSecondaryIndex;
    int equippedPrimaryIndex;
    /// <summary>
    /// True while an SMG, rifle, shotgun or sniper panel is open; decides whether equip markers and
    /// the equip button compare against EquipSecondary or EquipPrimary.
    /// </summary>
    bool primaryBolumu;
    public GameObject[] equippedTexts;
    int gunLvl;
    int playerLvl;
    /// <summary>
    /// Cost captured when an upgrade is opened and charged later by TryUpgrade, so the price shown
    /// and the price paid come from the same level.
    /// </summary>
    int upgradeCostFinal;
    /// <summary>
    /// True for gun upgrades and false for armour; set by UpgradeEkraniAc and ArmorUpgradeEkraniAc
    /// and read by TryUpgrade to pick which level and which currency to use.
    /// </summary>
    bool gunUpdate;


    /// <summary>
    /// Inventory icons: invertoryPistol is indexed by secondary gunIndex 0 to 4, and
    /// invertoryPrimary by primary gunIndex minus 5.
    /// </summary>
    public GameObject[] invertoryPistol;
    public GameObject[] invertoryPrimary;
    public UILabel invertoryPistol_text;
    public UILabel invertoryPrimary_text;

    public UILabel primaryLevel_text;
    public UILabel pistolLevel_text;
    int rentIndex;

    public UILabel upgrade30_text;
    void Awake()
	{
		Static = this;
	}
	// Use this for initialization
	void Start ()
	{
		// playerLvl is read only here, so the level gates keep their Start value until the object
		// starts again.
		playerLvl = PlayerPrefs.GetInt ("PlayerLVL", 1);
        totalCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        anlikBuyPrice = gun0upgrade1price;

        if (sil) {
			PlayerPrefs.DeleteAll ();
		} 
			
			// This first refresh runs with the static gunIndex as it was left, before the starting
			// guns are written.
			GunUpgradeReset ();
			// Guns 0 and 5 are written as owned on every Start, which also restores them after the
			// wipe above.
			PlayerPrefs.SetInt ("SilahAlindi" + 0, 1);
			PlayerPrefs.SetInt ("SilahAlindi" + 5, 1);
			silahSeviye = PlayerPrefs.GetInt ("SilahSeviye" + gunIndex, 0);

            // Only the SMG models start visible, matching Mac10 below, which selects gunIndex 5
            // and refreshes.
            pistolModels.SetActive(false);
            smgModels.SetActive(true);
            rifleModels.SetActive(false);
            sniperModels.SetActive(false);
            shotgunModels.SetActive(false);

            Mac10();
			// Equip state is repaired before the markers, inventory and skill flags read it.
			RentControl();
			EquippedTextUpdate ();
			InvertoryUpdate ();
			GunLvlTextUpdate ();
			SkillUpdate ();

		// RentTimer keeps the rent countdown label current for as long as the coroutine chain
		// runs.
		StartCoroutine(RentTimer());
		// ChanceLoad restores saved boosts before the last refresh, so the chance label already
		// includes them.
		ChanceLoad ();
		SilahUpgradeBuyControl ();
	}

    /// <summary>
    /// Shows the buy-all-upgrades button with the store price for the guns that have a case below,
    /// and leaves it hidden for other indexes and while the store is not initialized. The text is
    /// the localized price followed directly by the currency code, with no space between them.
    /// </summary>
    public void IAP_30_Button_Update(int gunIndex)
    {
        // Hidden first, so any index without a showing case, including 10, 11 and 17, leaves it
        // off.
        buy_30_ButtonGO.SetActive(false);

        // The price is read only once the store is initialized, when m_StoreController holds the
        // products.
        if (Purchaser.Instance.IsInitialized())
        {
            switch(gunIndex)
            {
                case 8:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.ump).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.ump).metadata.isoCurrencyCode).ToString();
                    break;
                case 9:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.p90).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.p90).metadata.isoCurrencyCode).ToString();
                    break;
                case 12:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.ak47).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.ak47).metadata.isoCurrencyCode).ToString();
                    break;
                case 13:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.m4a1).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.m4a1).metadata.isoCurrencyCode).ToString();
                    break;
                case 14:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.sg552).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.sg552).metadata.isoCurrencyCode).ToString();
                    break;
                case 15:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.aug).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.aug).metadata.isoCurrencyCode).ToString();
                    break;
                case 16:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.m249).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.m249).metadata.isoCurrencyCode).ToString();
                    break;
                case 18:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.g3).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.g3).metadata.isoCurrencyCode).ToString();
                    break;
                case 19:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.sg550).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.sg550).metadata.isoCurrencyCode).ToString();
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 17:
                    break;
                case 20:
                    buy_30_ButtonGO.SetActive(true);
                    upgrade30_text.text = "" + Purchaser.m_StoreController.products.WithID(Purchaser.awp).metadata.localizedPrice.ToString() + (Purchaser.m_StoreController.products.WithID(Purchaser.awp).metadata.isoCurrencyCode).ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Plays a click and starts the store purchase for the viewed gun; indexes without a case do
    /// nothing, not even the sound.
    /// </summary>
    public void Buy_Full_Upgrade()
    {
        switch(gunIndex)
        {
            case 8:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_UMP();
                break;
            case 9:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_P90();
                break;
            case 12:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_AK47();
                break;
            case 13:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_M4A1();
                break;
            case 14:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_SG552();
                break;
            case 15:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_AUG();
                break;
            case 16:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_M249();
                break;
            case 18:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_G3();
                break;
            case 19:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_SG550();
                break;
            case 20:
                SoundController.Static.PlayClickSound();
                Purchaser.Instance.Buy_Awp();
                break;
        }
    }
    /// <summary>
    /// Reloads the viewed gun's level from PlayerPrefs and writes it as +N on both level labels.
    /// All stars are cleared first, so a higher level left from the previous gun does not stay lit;
    /// level 3 then enables stars 0, 1 and 2.
    /// </summary>
    public void StarDuzenle ()
	{
        silahSeviye = PlayerPrefs.GetInt("SilahSeviye" + gunIndex, 0);
        gunLvlText.text = "+" + silahSeviye;
        gunLvlText_Upgrade.text = "+" + silahSeviye;

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].isEnabled = false;
            starsUpgrade[i].isEnabled = false;
        }
        
		for (int j = 0; j < silahSeviye; j++) {
			stars [j].isEnabled = true;
            starsUpgrade[j].isEnabled = true;
        }
	}

	/// <summary>
	/// Fills each lock label with the required level when playerLvl is below it, and clears it once
	/// the player has reached it. For example, with playerLvl 4, a gun needing level 6 shows its
	/// requirement and one needing 4 shows nothing.
	/// </summary>
	public void GunLvlTextUpdate ()
	{
		for (int i = 0; i < gunLevelText.Length; i++) {
			if (playerLvl >= weaopanStats [i].level) {
				gunLevelText [i].text = string.Empty;
			} else {

				gunLevelText [i].text = "等级 " + weaopanStats [i].level;
			}

		}
	}


    /// <summary>
    /// Reads the pistol toggles, shows the model of each toggle that is on, hides the rest, and
    /// sets gunIndex to that toggle's position. If no toggle is on, gunIndex keeps its previous
    /// value; if several are on, the last one wins. It does not refresh; PistolPanel calls
    /// SilahUpgradeBuyControl afterwards.
    /// </summary>
    public void UITogglePistol()
    {
        equipBildirimGo.SetActive(false);

        for (int i = 0; i < pistolToggles.Length; i++)
        {
            if (pistolToggles[i].value == true)
            {
                pistols[i].SetActive(true);
                gunIndex = i;
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Same as the pistol reader with an offset of 5, so the third SMG toggle gives gunIndex 7.
    /// </summary>
    public void UIToggleSMG()
    {
        equipBildirimGo.SetActive(false);

        for (int i = 0; i < smgToggles.Length; i++)
        {
            if (smgToggles[i].value == true)
            {
                smgs[i].SetActive(true);
                gunIndex = i+5;
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Rifle toggles map to gunIndex 10 upward.
    /// </summary>
    public void UIToggleRIFLE()
    {
        equipBildirimGo.SetActive(false);

        for (int i = 0; i < rifleToggles.Length; i++)
        {
            if (rifleToggles[i].value == true)
            {
                rifles[i].SetActive(true);
                gunIndex = i+10;
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Shotgun toggles start at gunIndex 15, the range the shotgun select methods use.
    /// </summary>
    public void UIToggleSHOTGUN()
    {
        equipBildirimGo.SetActive(false);

        for (int i = 0; i < shotgunToggles.Length; i++)
        {
            if (shotgunToggles[i].value == true)
            {
                shotguns[i].SetActive(true);
                gunIndex = i+15;
            }
            else
            {
                shotguns[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sniper toggles start at gunIndex 18, the range the sniper select methods use.
    /// </summary>
    public void UIToggleSNIPER()
    {
        equipBildirimGo.SetActive(false);

        for (int i = 0; i < sniperToggles.Length; i++)
        {
            if (sniperToggles[i].value == true)
            {
                snipers[i].SetActive(true);
                gunIndex = i+18;
            }
            else
            {
                snipers[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Completes a purchase that SatisEkraniAcBuy has already checked: marks the gun owned, charges
    /// its gunPrices entry through CoinController and returns to the main panel. The equip notice
    /// is shown here and is hidden again by any toggle, select or Equip call.
    /// </summary>
    public void Buy()
	{
		SoundController.Static.PlayRegisterCash ();
		equipBildirimGo.SetActive (true);
		PlayerPrefs.SetInt ("SilahAlindi" + gunIndex, 1);
		CoinController.Static.DecreaseCoin (gunPrices [gunIndex]);
		silahEkrani.SetActive (true);
		// Rewinding and re-enabling the scale tween replays the open animation each time a panel
		// is shown; every popup in this class opens with the same pair of calls.
		silahEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
		silahEkrani.GetComponent<TweenScale> ().enabled = true;
		satisEkrani.SetActive (false);
		yetersizParaEkrani.SetActive (false);
		SilahUpgradeBuyControl ();
	}

    /// <summary>
    /// Copies the weapon timer text into rentTimeText, waits 0.1 s, then starts a fresh run of
    /// itself and ends, so the label refreshes about ten times a second while the object is active.
    /// </summary>
    IEnumerator RentTimer()
    {
		rentTimeText.text = "" + IntegrationTimedRewards.Static.timeString_Weapon;
        yield return new WaitForSeconds(0.1f);
		StartCoroutine(RentTimer());
    }
	/// <summary>
	/// Gives the viewed primary its stat-defined number of rent uses, saved under SilahKiralandi
	/// plus gunIndex minus 5; a non-zero count is what marks the gun rented. For example, gunIndex
	/// 12 with rentCount 3 writes 3 to SilahKiralandi7. The refresh then shows the equip button and
	/// the remaining uses.
	/// </summary>
	public void Rent ()
	{
		equipBildirimGo.SetActive (true);
		int a = weaopanStats [gunIndex].rentCount;
        Debug.Log("rentCount :" + a);
		rentIndex = gunIndex - 5;
		PlayerPrefs.SetInt ("SilahKiralandi"+rentIndex, a );

		SilahUpgradeBuyControl ();


	}
    /// <summary>
    /// Shows the equipped secondary and primary in the inventory slots, with their names, levels
    /// and icons. EquipSecondary holds a full gunIndex, while the primary comes from AnaSilah plus
    /// 5; for example, AnaSilah 3 gives gunIndex 8, shows its name and level, and lights
    /// invertoryPrimary[3].
    /// </summary>
    public void InvertoryUpdate()
    {
        equippedSecondaryIndex = PlayerPrefs.GetInt("EquipSecondary", 0);
        invertoryPistol_text.text = "" + weaopanStats[equippedSecondaryIndex].name;
        pistolLevel_text.text = "" + PlayerPrefs.GetInt("SilahSeviye" + equippedSecondaryIndex, 0);
        for (int i = 0; i < invertoryPistol.Length; i++)
        {
            if (equippedSecondaryIndex == i)
            {
                invertoryPistol[i].SetActive(true);

            }
            else
            {
                invertoryPistol[i].SetActive(false);
            }
        }

        // equippedPrimaryIndex holds a full gunIndex here but an offset index inside RentControl,
        // so its value is only meaningful right after the method that set it.
        equippedPrimaryIndex = PlayerPrefs.GetInt("AnaSilah", 0) + 5;
        invertoryPrimary_text.text = "" + weaopanStats[equippedPrimaryIndex].name;
        primaryLevel_text.text = "" + PlayerPrefs.GetInt("SilahSeviye" + equippedPrimaryIndex, 0);
        for (int i = 0; i < invertoryPrimary.Length; i++)
        {
            if ((equippedPrimaryIndex - 5) == i)
            {
                invertoryPrimary[i].SetActive(true);

            }
            else
            {
                invertoryPrimary[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// If the stored primary is neither rented nor owned, it falls back to the last bought primary,
    /// kept in AnaSilahSonsuz. EquipPrimary holds a full gunIndex, so 5 is subtracted to reach the
    /// rent key. AnaSilah falls back with it when it names the same gun, so the two keys stay in
    /// step.
    /// </summary>
    void RentControl()
    {
	
		// For example, EquipPrimary 12 gives 7. If SilahKiralandi7 is 0 and AnaSilahSonsuz is 0,
		// EquipPrimary becomes 5, and AnaSilah becomes 0 if it was 7. When the equipped gun is
		// owned and was the last one equipped, Equip has already stored it in AnaSilahSonsuz, so
		// the same gun is written back.
		equippedPrimaryIndex = PlayerPrefs.GetInt ("EquipPrimary", 5) - 5;
		silahKiralik = PlayerPrefs.GetInt ("SilahKiralandi" + equippedPrimaryIndex, 0) == 0 ? false : true;
        if (!silahKiralik)
        {
			if (PlayerPrefs.GetInt ("AnaSilah", 0) == equippedPrimaryIndex)
				PlayerPrefs.SetInt ("AnaSilah", PlayerPrefs.GetInt ("AnaSilahSonsuz", 0));
			equippedPrimaryIndex = PlayerPrefs.GetInt ("AnaSilahSonsuz", 0) + 5;
			PlayerPrefs.SetInt ("EquipPrimary",equippedPrimaryIndex);

		}
    }
    /// <summary>
    /// Lights the equipped marker for the current section and turns every other marker off.
    /// equippedTexts is indexed by full gunIndex in both branches: the secondary branch compares
    /// with EquipSecondary (0 to 4) and the primary branch with EquipPrimary (5 upward).
    /// </summary>
    public void EquippedTextUpdate()
    {
        if (primaryBolumu == false)
        {
            equippedSecondaryIndex = PlayerPrefs.GetInt("EquipSecondary", 0);

            for (int i = 0; i < equippedTexts.Length; i++)
            {
                if (equippedSecondaryIndex == i)
                {
                    equippedTexts[i].SetActive(true);
                }
                else
                {
                    equippedTexts[i].SetActive(false);
                }
            }
        }
        else
        {

            equippedPrimaryIndex = PlayerPrefs.GetInt("EquipPrimary", 5);

            for (int i = 0; i < equippedTexts.Length; i++)
            {
                if (equippedPrimaryIndex == i)
                {
                    equippedTexts[i].SetActive(true);
                }
                else
                {
                    equippedTexts[i].SetActive(false);
                }
            }
        }
    }
	/// <summary>
	/// Opens the buy confirmation when the saved coin total covers the gun's price, or the
	/// not-enough-cash panel otherwise; nothing is charged here, Buy does that. The price uses the
	/// ##,# format, so 12500 shows as 12,500 with the culture's group separator, and a price of 0
	/// shows as empty text.
	/// </summary>
	public void SatisEkraniAcBuy ()
	{
		SoundController.Static.PlayClickSound ();
		totalCoin = PlayerPrefs.GetInt ("TotalCoin", 0);
		if (totalCoin >= gunPrices [gunIndex]) {

			odemeText.text = "ARE YOU SURE TO BUY ? \nCOST : [FFF700FF] " +gunPrices [gunIndex].ToString("##,#") + "[-] CASH !";
			satisEkrani.SetActive (true);
			satisEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			satisEkrani.GetComponent<TweenScale> ().enabled = true;
			silahEkrani.SetActive (false);
		} else {
			yetersizParaEkrani.SetActive (true);
			yetersizParaEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			yetersizParaEkrani.GetComponent<TweenScale> ().enabled = true;
			silahEkrani.SetActive (false);
		}
	}

	/// <summary>
	/// Refreshes the coin label from the saved total.
	/// </summary>
	public void SpinUpdate ()
	{
		totalCoin = PlayerPrefs.GetInt ("TotalCoin", 0);
		totalCoinText.text = "" + totalCoin;
	}

	/// <summary>
	/// Builds the damage and mobility shown for the viewed gun from its base stats, adding one
	/// upgradeDamage step and 3 mobility per level, and shows the next step as the plus text. For
	/// example, base damage 20 with steps 2 and 3 at level 2 gives 25, and a mobility base of 200
	/// gives 206; the plus labels then show step [2] and +3.
	/// </summary>
	public void StatsPlusUpdate ()
    {
		silahSeviye = PlayerPrefs.GetInt ("SilahSeviye" + gunIndex, 0);
		float damage = weaopanStats [gunIndex].damage;
		float mobility = weaopanStats [gunIndex].moveSpeed;

		// The ceiling sums all maxUpgrade steps, so every gun that is shown needs at least 50
		// upgradeDamage entries.
		maxDamage = weaopanStats [gunIndex].damage;
		for (int i = 0; i < maxUpgrade; i++) {
			maxDamage = maxDamage + weaopanStats [gunIndex].upgradeDamage [i];
		}
		damageText_Max.text = "最高：" + maxDamage;
		// At the top level the loop runs all 50 steps and the plus labels are cleared, so
		// upgradeDamage[50], which the else branch would read, is never touched.
		if (silahSeviye == maxUpgrade) {
			for (int i = 0; i < maxUpgrade; i++) {
				damage = damage + weaopanStats [gunIndex].upgradeDamage [i];
				mobility = mobility + 3;
			}

			damagePlusText.text = "";
			damageText.text = "" + damage;
			mobilityPlusText.text = "";
			mobilityText.text = "" + mobility;
		} else {
			for (int i = 0; i < silahSeviye; i++) {
				damage = damage + weaopanStats [gunIndex].upgradeDamage [i];
				mobility = mobility + 3;
			}

			damageText.text = "" + damage;
			damagePlusText.text = "+" + weaopanStats [gunIndex].upgradeDamage [silahSeviye];
			mobilityText.text = "" + mobility;
			mobilityPlusText.text = "+3";
		}
		// For damage, 1000 fills the slider. For mobility, the slider value is (mobility - 180) / 100, so
		// 180 is empty and 280 is full. For example, moveSpeed 230 gives 0.5.
		damageSlider.value = damage / 1000;
		mobilitySlider.value = ((100 - (280 - mobility) * 1) / 100);
	}

	/// <summary>
	/// Fills the name, capacity, reload time and fire rate for the viewed gun and refreshes its
	/// skill icons. fireRate acts as shots per second: fireRate 10 shows 0.10 s per shot and sets
	/// the slider to 0.75 - 1/11, about 0.66. The slider value rises toward 0.75 as the rate grows.
	/// </summary>
	public void StatDuzenle ()
	{
		SkillInfoUpdate ();
		gunName.text = "" + weaopanStats [gunIndex].name;
		fireRateSlider.value = 0.75f - (1f/(weaopanStats [gunIndex].fireRate+1f));
		capacityText.text = ""+weaopanStats [gunIndex].capacity+"/"+weaopanStats [gunIndex].maxCapacity;
		reloatTimeText.text = "" + weaopanStats [gunIndex].reloadTime +" s";
		fireRateText.text = "" + (1 / weaopanStats[gunIndex].fireRate).ToString("0.00")+ " s";
	}
    /// <summary>
    /// Saves a 0 or 1 flag for each skill of the equipped primary, taken from AnaSilah plus 5, so
    /// the flags follow the primary whichever gun is being viewed; pistol skills are never written
    /// here. Each flag is written on every call, so a skill held only by the previous primary is
    /// cleared rather than left on. It runs in Start and after Equip.
    /// </summary>
    void SkillUpdate()
    {
        equippedPrimaryIndex = PlayerPrefs.GetInt("AnaSilah", 0) + 5;

        if (weaopanStats[equippedPrimaryIndex].vampireHitSkill == true)
        {
            PlayerPrefs.SetInt("vampireHitSkill", 1);
            Debug.Log("vampireHitSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("vampireHitSkill", 0);
        }

        if (weaopanStats[equippedPrimaryIndex].healthRegenerationSkill == true)
        {
            PlayerPrefs.SetInt("healthRegenerationSkill", 1);
            Debug.Log("healthRegenerationSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("healthRegenerationSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].criticalStrikeChanceSkill == true)
        {
            PlayerPrefs.SetInt("criticalStrikeChanceSkill", 1);
            Debug.Log("criticalStrikeChanceSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("criticalStrikeChanceSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].criticalBulletSkill == true)
        {
            PlayerPrefs.SetInt("criticalBulletSkill", 1);
            Debug.Log("criticalBulletSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("criticalBulletSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].armorHitSkill == true)
        {
            PlayerPrefs.SetInt("armorHitSkill", 1);
            Debug.Log("armorHitSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("armorHitSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].armorRegenenerationSkill == true)
        {
            PlayerPrefs.SetInt("armorRegenenerationSkill", 1);
            Debug.Log("armorRegenenerationSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("armorRegenenerationSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].zoomSkill == true)
        {
            PlayerPrefs.SetInt("zoomSkill", 1);
            Debug.Log("zoomSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("zoomSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].headHunterSkill == true)
        {
            PlayerPrefs.SetInt("headHunterSkill", 1);
            Debug.Log("headHunterSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("headHunterSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].speedMoveSkill == true)
        {
            PlayerPrefs.SetInt("speedMoveSkill", 1);
            Debug.Log("speedMoveSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("speedMoveSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].chargeShotSkill == true)
        {
            PlayerPrefs.SetInt("chargeShotSkill", 1);
            Debug.Log("chargeShotSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("chargeShotSkill", 0);
        }
        if (weaopanStats[equippedPrimaryIndex].extraHeathKitSkill == true)
        {
            PlayerPrefs.SetInt("extraHeathKitSkill", 1);
            Debug.Log("extraHeathKitSkill aktif");
        }
        else
        {
            PlayerPrefs.SetInt("extraHeathKitSkill", 0);
        }
        skillGrid.Reposition();

    }
    /// <summary>
    /// Shows the skill icons of the gun being viewed, not the equipped one. Each icon is turned off
    /// when its flag is false, so icons from the previous gun do not linger, and the grid is then
    /// laid out again for the new set of visible icons.
    /// </summary>
    void SkillInfoUpdate()
    {
        if (weaopanStats[gunIndex].vampireHitSkill == true)
        {
            vampireHitGO.SetActive(true);
        }
        else
        {
            vampireHitGO.SetActive(false);
        }

        if (weaopanStats[gunIndex].healthRegenerationSkill == true)
        {
            healthRegeneretionGO.SetActive(true);
        }
        else
        {
            healthRegeneretionGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].criticalStrikeChanceSkill == true)
        {
            criticalChanceGO.SetActive(true);
        }
        else
        {
            criticalChanceGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].criticalBulletSkill == true)
        {
            criticalBulletGO.SetActive(true);
        }
        else
        {
            criticalBulletGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].armorHitSkill == true)
        {
            armorVampireGO.SetActive(true);
        }
        else
        {
            armorVampireGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].armorRegenenerationSkill == true)
        {
            armoregenerationGO.SetActive(true);
        }
        else
        {
            armoregenerationGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].zoomSkill == true)
        {
            scopeGO.SetActive(true);
        }
        else
        {
            scopeGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].headHunterSkill == true)
        {
            headHunterGO.SetActive(true);
        }
        else
        {
            headHunterGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].speedMoveSkill == true)
        {
            speedGO.SetActive(true);
        }
        else
        {
            speedGO.SetActive(false);
        }
        if (weaopanStats[gunIndex].extraHeathKitSkill == true)
        {
            healthKitGO.SetActive(true);
        }
        else
        {
            healthKitGO.SetActive(false);
        }
        skillGrid.Reposition();
    }
    /// <summary>
    /// Rebuilds the armour view from the saved armour level: name, chance, value, price, currency
    /// icon, button and stars. The chance falls linearly, so with upgradeChance[0] = 2 at level 10
    /// it is 100 - 20 = 80. The value is 150 plus each reached step, so steps of 10, 12 and 15 at
    /// level 3 give 187.
    /// </summary>
    void ArmorUpgradeCheck ()
    {
        gunName.text = "" + armorStat.name;
        armorSeviye = PlayerPrefs.GetInt("ArmorSeviye", 0);
        Debug.Log("armorSeviye " + armorSeviye);
        upgradeChance = 100 - (armorStat.upgradeChance[0] * armorSeviye);
        armorSeviye = PlayerPrefs.GetInt("ArmorSeviye", 0);

        armorValue = 150;
        for (int i = 0; i < armorSeviye; i++)
        {
            armorValue = armorValue + (int)armorStat.upgradeDamage[i];
        }

        // Levels 30 and up are paid in gold, the same threshold ArmorUpgradeEkraniAc and
        // TryUpgrade use.
        if (armorSeviye > 29)
        {
            upgradeIconAltinArmor.SetActive(true);
            upgradeIconParaArmor.SetActive(false);
        }
        else
        {
            upgradeIconAltinArmor.SetActive(false);
            upgradeIconParaArmor.SetActive(true);
        }

        // Level 50 is the armour top: the upgrade button and price are hidden there, and
        // upgradeCost[50] is never read.
        if (armorSeviye == 50)
        {
            armorPlusText.text = "";
            armorText.text = "" + armorValue;
            armorSlider.value = armorValue / 1000f;
            armorPriceText.text = "";
            armorUpgradeButtonGO.SetActive(false);
            Debug.Log("armorValue " + armorValue);
        }
        else
        {
            armorUpgradeButtonGO.SetActive(true);
            armorText.text = "" + armorValue;
            armorPlusText.text = "+" + armorStat.upgradeDamage[armorSeviye];
            armorSlider.value = armorValue / 1000f;
            armorPriceText.text = "" + armorStat.upgradeCost[armorSeviye].ToString("##,#");
            Debug.Log("armorValue " + armorValue);
        }

        // The level labels and stars are shared with the gun view, so opening armour overwrites
        // what StarDuzenle wrote.
        gunLvlText.text = "+" + armorSeviye;
        gunLvlText_Upgrade.text = "+" + armorSeviye;

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].isEnabled = false;
            starsUpgrade[i].isEnabled = false;
        }

        for (int j = 0; j < armorSeviye; j++)
        {
            stars[j].isEnabled = true;
            starsUpgrade[j].isEnabled = true;
        }
    }
    /// <summary>
    /// Starts an armour upgrade at once when the balance covers the cost for the current level,
    /// with no confirm step as guns have; otherwise it opens the not-enough panel, for gold at
    /// level 30 and up or for cash below that. gunUpdate is cleared first so TryUpgrade takes the
    /// armour path, and the cost is kept in upgradeCostFinal for it to charge. The cost is read at
    /// the current level, and ArmorUpgradeCheck hides the button at level 50, so this is not
    /// reached from it there.
    /// </summary>
    public void ArmorUpgradeEkraniAc()
    {

        gunUpdate = false;
        SoundController.Static.PlayClickSound();
        armorSeviye = PlayerPrefs.GetInt("ArmorSeviye", 0);
        int upgradeFinal = armorStat.upgradeCost[armorSeviye];
        upgradeCostFinal = upgradeFinal;

        if (armorSeviye > 29)
        {
            upgradeIconParaArmor.SetActive(false);
            upgradeIconAltinArmor.SetActive(true);

            totalGold = CoinController.Static.GetGold();

            if (totalGold >= upgradeFinal)
            {
                StartCoroutine(TryUpgrade());

            }
            else
            {
                yetersizGoldEkrani.SetActive(true);
                yetersizGoldEkrani.GetComponent<TweenScale>().ResetToBeginning();
                yetersizGoldEkrani.GetComponent<TweenScale>().enabled = true;
                silahEkrani.SetActive(false);
            }
        }
        else
        {
            upgradeIconParaArmor.SetActive(true);
            upgradeIconAltinArmor.SetActive(false);

            totalCoin = PlayerPrefs.GetInt("TotalCoin", 0);

            if (totalCoin >= upgradeFinal)
            {
                StartCoroutine(TryUpgrade());

            }
            else
            {
                yetersizParaEkrani.SetActive(true);
                yetersizParaEkrani.GetComponent<TweenScale>().ResetToBeginning();
                yetersizParaEkrani.GetComponent<TweenScale>().enabled = true;
                silahEkrani.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Central refresh for the viewed gun, run after selections, purchases, rents, equips, boosts
    /// and upgrade results. It updates the store button, stats, stars and coin label, then reads
    /// ownership and rent state. A gun that is neither owned nor rented shows buy, and rent if it
    /// has rent uses; buy is disabled with a level label when playerLvl is below the requirement.
    /// An owned or rented gun shows equip and, below level 50, the upgrade cost and chance, which
    /// also sets upgradeChance for the next roll.
    /// </summary>
    public void SilahUpgradeBuyControl ()
	{
        IAP_30_Button_Update(gunIndex);

        StatsPlusUpdate ();
		StarDuzenle ();
		StatDuzenle ();
        totalCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        totalCoinText.text = "" + totalCoin;
        if (totalCoin.ToString("##,#") == null)
            totalCoinText.text = "" + 0;

        // Pistols have no rent key, so only primaries read SilahKiralandi at gunIndex minus 5.
        if (gunIndex < 5)
        {
            silahKiralik = false;
            silahAlindi = PlayerPrefs.GetInt("SilahAlindi" + gunIndex, 0) == 0 ? false : true;
        }
        else
        {
            rentIndex = gunIndex - 5;
            silahAlindi = PlayerPrefs.GetInt("SilahAlindi" + gunIndex, 0) == 0 ? false : true;
            silahKiralik = PlayerPrefs.GetInt("SilahKiralandi" + rentIndex, 0) == 0 ? false : true;
        } 


		silahSeviye = PlayerPrefs.GetInt ("SilahSeviye" + gunIndex, 0);

		if (silahAlindi == false && silahKiralik == false) {
			if (weaopanStats [gunIndex].level <= playerLvl) {
				// A rentCount of 0 in the stats means the gun cannot be rented, so both the rent
				// button and its count label are hidden.
				if (weaopanStats [gunIndex].rentCount == 0) {
					rentButtonGO.SetActive (false);
					rentCountLabel.gameObject.SetActive (false);
				} else {
					rentCountLabel.gameObject.SetActive (true);
					rentCountLabel.text = "试用 [7AE52CFF]" + weaopanStats [gunIndex].rentCount + "[-] 次";
					rentButtonGO.SetActive (true);
				}

				buyButtonGO.SetActive (true);
				buyButtonGO.GetComponent<UIButton> ().isEnabled = true;
				upgradeButtonGO.SetActive (false);
				buyPriceText.text = "" + gunPrices[gunIndex].ToString("##,#");
                equipButtonGO.SetActive(false);
                yetersizGunLvl.SetActive (false);
			} else {
				if (weaopanStats [gunIndex].rentCount == 0) {
					rentButtonGO.SetActive (false);
					rentCountLabel.gameObject.SetActive (false);
				} else {
					rentCountLabel.gameObject.SetActive (true);
					rentCountLabel.text = "试用 [7AE52CFF]" + weaopanStats [gunIndex].rentCount + "[-] 次";
					rentButtonGO.SetActive (true);
				}
				buyButtonGO.SetActive (true);
				buyButtonGO.GetComponent<UIButton> ().isEnabled = false;
				yetersizGunLvl.SetActive (true);
				yetersizGunLvl.GetComponent<UILabel> ().text = weaopanStats [gunIndex].level + "级";
				buyPriceText.text = ""+gunPrices[gunIndex].ToString("##,#");
                upgradeButtonGO.SetActive(false);
                equipButtonGO.SetActive(false);
            }

			rentedText.text = "";
            skinButtonGO.SetActive(false);

        } else {
			rentButtonGO.SetActive (false);


            equipButtonGO.SetActive(true);
            buyButtonGO.SetActive(false);

            // Below the top level, the cost and chance come from the entries at the current level;
            // level 30 and up switches the icons to gold, the currency UpgradeEkraniAc checks.
            if ( maxUpgrade != silahSeviye)
            {
                upgradeButtonGO.SetActive(true);
                upgradePriceText.text = "" + weaopanStats[gunIndex].upgradeCost[silahSeviye].ToString("##,#");
                upgradeChance = weaopanStats[gunIndex].upgradeChance[silahSeviye];
                if (silahSeviye > 29)
                {
                    upgradeIconAltin.SetActive(true);
                    upgradeIconAltinSoru.SetActive(true);
                    upgradeIconPara.SetActive(false);
                    upgradeIconParaSoru.SetActive(false);
                }
                else
                {
                    upgradeIconAltin.SetActive(false);
                    upgradeIconAltinSoru.SetActive(false);
                    upgradeIconPara.SetActive(true);
                    upgradeIconParaSoru.SetActive(true);
                }

                // A non-zero boost shows as a second coloured +N% after the base, such as 40% +20%
                // when two boosts are taken.
                if (upgradeChance_extra != 0)
                {
                    upgradeChanceText.text = "[7AE52CFF]" + upgradeChance + "%[-][DB06F9FF] +" + upgradeChance_extra + "%[-]";
                }
                else
                {
                    upgradeChanceText.text = "[7AE52CFF]" + upgradeChance + "%[-]";
                }
            }
            else
            {
                // At level 50 the buy-all-upgrades button is also hidden, overriding what
                // IAP_30_Button_Update set above.
                upgradeButtonGO.SetActive(false);
                upgradePriceText.text = "";
                upgradeChanceText.text = "";
                buy_30_ButtonGO.SetActive(false);
            }
        
			// Rented guns cannot be upgraded; the label shows the remaining uses, read from the
			// same key Rent wrote.
			if (silahKiralik == true) {
				upgradeButtonGO.SetActive (false);
				rentIndex = gunIndex - 5;
				rentCount = PlayerPrefs.GetInt ("SilahKiralandi"+rentIndex, 0);
				rentedText.text = "-试用- \n剩余 [7AE52CFF]" + rentCount + "[-] 次";
                skinButtonGO.SetActive(false);
			} else {
                skinButtonGO.SetActive(false);
                rentedText.text = "";
			}

            // The equip button is disabled when the viewed gun is already the one stored for the
            // open section.
            if (primaryBolumu == false)
            {
                equippedSecondaryIndex = PlayerPrefs.GetInt("EquipSecondary", 0);
                if (equippedSecondaryIndex == gunIndex)
                {
                    euippedButton.isEnabled = false;
                }
                else
                {
                    euippedButton.isEnabled = true;
                }
            }
            else
            {
                equippedPrimaryIndex = PlayerPrefs.GetInt("EquipPrimary", 5);
                if (equippedPrimaryIndex == gunIndex)
                {
                    euippedButton.isEnabled = false;
                }
                else
                {
                    euippedButton.isEnabled = true;
                }
            }
        }
		EquippedTextUpdate ();
        InvertoryUpdate();
	}
    /// <summary>
    /// Forwards to SilahUpgradeBuyControl; Start and every select method refresh through it.
    /// </summary>
    public void GunUpgradeReset()
    {
        SilahUpgradeBuyControl();
    }

	/// <summary>
	/// Rolls the upgrade whose cost was already captured; whether it is a gun or an armour roll
	/// depends on the last gunUpdate value set by UpgradeEkraniAc or ArmorUpgradeEkraniAc.
	/// </summary>
	public void Upgrade ()
	{

		StartCoroutine(TryUpgrade());

	}
    /// <summary>
    /// Charges the captured cost, plays the animation when upgrading a gun, rolls, and saves one
    /// more level on success. The boost buttons go back to their video state at the start and the
    /// extra chance is zeroed after the roll, so each boost counts for one attempt only. The cost
    /// is spent whether the roll succeeds or fails.
    /// </summary>
    IEnumerator TryUpgrade()
    {

        chanceVideoGO.SetActive(true);
        chanceActiveGO.SetActive(false);
        chanceVideoGO_1.SetActive(true);
        chanceActiveGO_1.SetActive(false);
        chanceVideoGO_2.SetActive(true);
        chanceActiveGO_2.SetActive(false);
        satisEkraniUpgrade.SetActive(false);

        SoundController.Static.PlayRegisterCash();
        UI_Tutorial.Static.UpgradeTutorCompleted ();

        // Armour path: the currency follows the armour level, gold from 30, and there is no
        // animation, so the roll follows at once.
        if (gunUpdate == false) {
            if (armorSeviye > 29)
            {
                CoinController.Static.DecreaseGold(upgradeCostFinal);
            }
            else
            {
                CoinController.Static.DecreaseCoin(upgradeCostFinal);
            }
            silahEkrani.SetActive (true);
			silahEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			silahEkrani.GetComponent<TweenScale> ().enabled = true;
		} else {
            // Gun path: the currency follows the gun level read by the last refresh. About 1.3 s
            // of animation, 0.3 s plus ten hits 0.1 s apart, then runs before the roll.
            if (silahSeviye > 29)
            {
                CoinController.Static.DecreaseGold(upgradeCostFinal);
            }
            else
            {
                CoinController.Static.DecreaseCoin(upgradeCostFinal);
            }

            silahEkrani.SetActive (false);

			yield return new WaitForSeconds (0.3f);
			silahSahnesi_TweenPos.enabled = true;
			upgradeMuzzle.SetActive (true);
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds (0.1f);
				SoundController.Static.PlayMetalHit ();
			}
			silahSahnesi_TweenPos.enabled = false;
			upgradeMuzzle.SetActive (false);
		}
        
        // Random.Range with int bounds excludes the upper bound, so randomUpgrade is 0 to 99. For
        // example, upgradeChance 40 with extra 20 gives a total of 60, which succeeds on rolls 0
        // to 59, that is 60 out of 100. A total of 100 or more always succeeds.
        randomUpgrade = Random.Range(0, 100);
        Debug.Log("randomUpgrade: " + randomUpgrade);
        Debug.Log("upgradeChance: " + upgradeChance);
        // The base is whatever the last refresh set: ArmorUpgradeCheck for armour,
        // SilahUpgradeBuyControl for guns.
        totalUpgradeChance = upgradeChance + upgradeChance_extra;
        // Any attempt, gun or armour, uses up the bonus, so its saved flags are cleared here and
        // ChanceLoad does not grant it again on the next Start.
        PlayerPrefs.SetInt("IncreaseChance0", 0);
        PlayerPrefs.SetInt("IncreaseChance1", 0);
        PlayerPrefs.SetInt("IncreaseChance2", 0);
        if (totalUpgradeChance > randomUpgrade) {
            upgradeChance_extra = 0;
			Debug.Log ("Upgrade Basarili");
			SoundController.Static.PlayUpgrade ();
			upgradeSuccessEkrani.SetActive (true);
			upgradeSuccessEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			upgradeSuccessEkrani.GetComponent<TweenScale> ().enabled = true;
			silahEkrani.SetActive (false);

            // Deactivating and reactivating the gun scene object runs its components' disable and
            // enable callbacks again before the refresh reloads the new level and moves the cost
            // and chance to the next level's entries.
            if (gunUpdate)
            {
                silahSeviye = PlayerPrefs.GetInt("SilahSeviye" + gunIndex, 0);
                silahSeviye = silahSeviye + 1;
                PlayerPrefs.SetInt("SilahSeviye" + gunIndex, silahSeviye);
                silahSahnesi.SetActive(false);
                silahSahnesi.SetActive(true);
                SilahUpgradeBuyControl();
            }
            else
            {
                // The armour value is rebuilt from 150 at the new level and saved as ArmorValue,
                // so at level 1 with a first step of 10 it is 160; ArmorUpgradeCheck then redraws
                // the stars and price and lowers the chance.
                armorSeviye = PlayerPrefs.GetInt("ArmorSeviye", 0);
                armorSeviye = armorSeviye + 1;

                PlayerPrefs.SetInt("ArmorSeviye", armorSeviye);
                armorValue = 150;

                for (int i = 0; i < armorSeviye; i++)
                {
                    armorValue = armorValue + (int)armorStat.upgradeDamage[i];
                }
                PlayerPrefs.SetInt("ArmorValue", armorValue);
                ArmorUpgradeCheck();
            }
            // Runs only after a successful upgrade, once the new level is saved.
            ObnozoDataBase.Static.UpdateDatabase();
        } else {
            // A failed roll keeps the level, and the cost charged above is not returned.
            upgradeChance_extra = 0;
            SoundController.Static.PlayUpgradeFailed ();
			upgradeFailedEkrani.SetActive (true);
			upgradeFailedEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			upgradeFailedEkrani.GetComponent<TweenScale> ().enabled = true;
			silahEkrani.SetActive (false);
			Debug.Log ("Upgrade Basarisiz");
            SilahUpgradeBuyControl();
            // The gun refresh above also sets the level text, the stars and the chance; after an
            // armour roll they are set back to the armour's.
            if (gunUpdate == false)
                ArmorUpgradeCheck();


		}
	}
	/// <summary>
	/// Closes the success panel and replays the main panel's open animation.
	/// </summary>
	public void UpgradeSuccec_OK ()
	{
		SoundController.Static.PlayClickSound ();
		silahEkrani.SetActive (true);
		silahEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
		silahEkrani.GetComponent<TweenScale> ().enabled = true;
		upgradeSuccessEkrani.SetActive (false);
	}
	/// <summary>
	/// Same as UpgradeSuccec_OK, for the failure panel.
	/// </summary>
	public void UpgradeFailed_OK ()
	{
		SoundController.Static.PlayClickSound ();
		silahEkrani.SetActive (true);
		silahEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
		silahEkrani.GetComponent<TweenScale> ().enabled = true;
		upgradeFailedEkrani.SetActive (false);

    }
    /// <summary>
    /// The gun upgrade animation on its own: a 0.3 s wait, ten metal hits 0.1 s apart, then the
    /// upgrade sound.
    /// </summary>
    IEnumerator UpgradeEffect()
    {
		yield return new WaitForSeconds (0.3f);
		silahSahnesi_TweenPos.enabled = true;
		upgradeMuzzle.SetActive (true);
		for (int i = 0; i < 10; i++) {
			yield return new WaitForSeconds (0.1f);
			SoundController.Static.PlayMetalHit ();
		}
		SoundController.Static.PlayUpgrade ();
		silahSahnesi_TweenPos.enabled = false;
		upgradeMuzzle.SetActive (false);
	}
	/// <summary>
	/// Opens the gun upgrade confirmation with the chance and cost for the current level, or the
	/// not-enough panel when the balance falls short. Levels 30 and up are checked against gold and
	/// lower ones against saved cash. It sets gunUpdate so the next TryUpgrade takes the gun path,
	/// and it captures the cost in upgradeCostFinal. silahSeviye is the value left by the last
	/// refresh, so this must run after SilahUpgradeBuyControl has read the viewed gun.
	/// </summary>
	public void UpgradeEkraniAc ()
	{
        gunUpdate = true;
		SoundController.Static.PlayClickSound ();
        Debug.Log(" weaopanStats[gunIndex].upgradeCost[silahSeviye] :" + weaopanStats[gunIndex].upgradeCost[silahSeviye]);
        if (silahSeviye > 29)
        {
             totalGold = CoinController.Static.GetGold();

            int upgradeFinal = weaopanStats[gunIndex].upgradeCost[silahSeviye];
			upgradeCostFinal = upgradeFinal;
            if (totalGold >= weaopanStats [gunIndex].upgradeCost [silahSeviye]) {
				if (upgradeChance_extra != 0) {
					upgradeOdemeText_Chance.text = "[7AE52CFF]" + upgradeChance + "[-]%[DB06F9FF] +" + upgradeChance_extra + "[-]%";
					upgradeOdemeText_Cost.text = "" + upgradeFinal.ToString("##,#");
				} else {
					upgradeOdemeText_Chance.text = "[7AE52CFF]" + upgradeChance + "[-]%";
					upgradeOdemeText_Cost.text = "" + upgradeFinal.ToString("##,#");
				}
				
				satisEkraniUpgrade.SetActive (true);
				satisEkraniUpgrade.GetComponent<TweenScale> ().ResetToBeginning ();
				satisEkraniUpgrade.GetComponent<TweenScale> ().enabled = true;
				silahEkrani.SetActive (false);
			} else {
				yetersizGoldEkrani.SetActive (true);
				yetersizGoldEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
				yetersizGoldEkrani.GetComponent<TweenScale> ().enabled = true;
				silahEkrani.SetActive (false);
			}


        } else
        {
             totalCoin = PlayerPrefs.GetInt("TotalCoin", 0);

            int upgradeFinal = weaopanStats[gunIndex].upgradeCost[silahSeviye];
            upgradeCostFinal = upgradeFinal;

            if (totalCoin >= weaopanStats[gunIndex].upgradeCost[silahSeviye])
            {
                if (upgradeChance_extra != 0)
                {
                    upgradeOdemeText_Chance.text = "[7AE52CFF]" + upgradeChance + "[-]%[DB06F9FF] +" + upgradeChance_extra + "[-]%";
                    upgradeOdemeText_Cost.text = "" + upgradeFinal.ToString("##,#");
                }
                else
                {
                    upgradeOdemeText_Chance.text = "[7AE52CFF]" + upgradeChance + "[-]%";
                    upgradeOdemeText_Cost.text = "" + upgradeFinal.ToString("##,#");
                }

                satisEkraniUpgrade.SetActive(true);
                satisEkraniUpgrade.GetComponent<TweenScale>().ResetToBeginning();
                satisEkraniUpgrade.GetComponent<TweenScale>().enabled = true;
                silahEkrani.SetActive(false);
            }
            else
            {
                yetersizParaEkrani.SetActive(true);
                yetersizParaEkrani.GetComponent<TweenScale>().ResetToBeginning();
                yetersizParaEkrani.GetComponent<TweenScale>().enabled = true;
                silahEkrani.SetActive(false);
            }
        }

	}

	/// <summary>
	/// Cancels a popup by hiding every confirm, not-enough, no-video and reward panel together and
	/// reopening the main panel, so the same call works whichever of them is open.
	/// </summary>
	public void SatisEkraniKapa ()
	{
		SoundController.Static.PlayClickSound ();
		silahEkrani.SetActive (true);
		silahEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
		silahEkrani.GetComponent<TweenScale> ().enabled = true;
		satisEkrani.SetActive (false);
		satisEkraniUpgrade.SetActive (false);
		yetersizParaEkrani.SetActive (false);
		yetersizGoldEkrani.SetActive (false);
		videoYokEkrani.SetActive (false);
		odulAldinEkrani.SetActive (false);

	}
	/// <summary>
	/// Saves the viewed gun as the equipped secondary (0 to 4) or primary. For a primary,
	/// EquipPrimary gets the full index and AnaSilah the index minus 5. AnaSilahSonsuz is updated
	/// only when the gun is owned, which keeps it pointing at an owned gun for RentControl's
	/// fallback. For example, equipping owned gun 12 writes 12, 7 and 7. SkillUpdate runs next, so
	/// the skill flags match the new primary.
	/// </summary>
	public void Equip ()
	{
		SoundController.Static.PlayEquip ();
		equipBildirimGo.SetActive (false);
		if (gunIndex < 5) {
			PlayerPrefs.SetInt ("EquipSecondary", gunIndex);
		} else {
			PlayerPrefs.SetInt ("EquipPrimary", gunIndex);
            bool silahKiralikControl = PlayerPrefs.GetInt("SilahAlindi" + gunIndex, 0) == 0 ? false : true;
            if (silahKiralikControl)
            {
                PlayerPrefs.SetInt("AnaSilahSonsuz", gunIndex - 5);
            }
            PlayerPrefs.SetInt("AnaSilah", gunIndex - 5);
		}
		SkillUpdate ();
		SilahUpgradeBuyControl ();
	}

	/// <summary>
	/// Asks for a rewarded video with argument 0 when one is ready; otherwise it shows the no-video
	/// panel in place of the not-enough-cash panel.
	/// </summary>
	public void VideoIzle ()
	{
		SoundController.Static.PlayClickSound ();
		if (UnityAds.Static.gostermeyeHazir) {
			UnityAds.Static.VideoReklamiGosterMoney (0);
			silahEkrani.SetActive (true);
		} else {
			videoYokEkrani.SetActive (true);
            yetersizParaEkrani.SetActive(false);
        }
	}
	/// <summary>
	/// Same readiness check, for the rent video.
	/// </summary>
	public void VideoIzle_Rent ()
	{
		SoundController.Static.PlayClickSound ();
		if (UnityAds.Static.gostermeyeHazir) {
			UnityAds.Static.VideoReklami_Rent ();
			silahEkrani.SetActive (true);
		} else {
			videoYokEkrani.SetActive (true);
            yetersizParaEkrani.SetActive(false);
        }
	}

	/// <summary>
	/// Starts the first chance video when one is ready and does nothing otherwise;
	/// VideoIzle_Chance_1 does the same for the second.
	/// </summary>
	public void VideoIzle_Chance ()
	{
        SoundController.Static.PlayClickSound();
		if (UnityAds.Static.gostermeyeHazir) {
			UnityAds.Static.VideoReklami_Chance ();
		}

	}
    public void VideoIzle_Chance_1()
    {
        SoundController.Static.PlayClickSound();
        if (UnityAds.Static.gostermeyeHazir)
        {
            UnityAds.Static.VideoReklami_Chance_1();
        }

    }
    /// <summary>
    /// Adds a 10 point boost, switches its button to the taken state, and reopens the confirm
    /// through UpgradeEkraniAc so its chance text includes the boost. It then saves the flag so
    /// ChanceLoad can restore the boost after a restart. Boosts stack, so a base of 40 with all
    /// three gives 70.
    /// </summary>
    public void IncreaseChance()
    {
		upgradeChance_extra = upgradeChance_extra + 10;
        chanceVideoGO.SetActive(false);
        chanceActiveGO.SetActive(true);
        UpgradeEkraniAc();
        PlayerPrefs.SetInt("IncreaseChance0", 1);
        SilahUpgradeBuyControl();

    }
    public void IncreaseChance_1()
    {
		upgradeChance_extra = upgradeChance_extra + 10;
        chanceVideoGO_1.SetActive(false);
        chanceActiveGO_1.SetActive(true);
        UpgradeEkraniAc();
        PlayerPrefs.SetInt("IncreaseChance1", 1);
        SilahUpgradeBuyControl();
    }
	/// <summary>
	/// The third boost takes 50 gold through CoinController and otherwise works like the other two.
	/// </summary>
	public void IncreaseChance_2_GOLD()
	{
        CoinController.Static.DecreaseGold(50);
		upgradeChance_extra = upgradeChance_extra + 10;
		chanceVideoGO_2.SetActive(false);
		chanceActiveGO_2.SetActive(true);
		UpgradeEkraniAc();
		PlayerPrefs.SetInt("IncreaseChance2", 1);
		SilahUpgradeBuyControl();
	}

	/// <summary>
	/// Restores each saved boost as 10 extra points and sets its button to the taken state. It runs
	/// once in Start, while the extra is still 0, so each flag counts once. TryUpgrade clears the
	/// flags together with the extra.
	/// </summary>
	void ChanceLoad ()
	{
		bool a = PlayerPrefs.GetInt ("IncreaseChance0", 0) == 1 ? true : false;

		if (a == true) {
			upgradeChance_extra = upgradeChance_extra + 10;
			chanceVideoGO.SetActive (false);
			chanceActiveGO.SetActive (true);
		}
		bool b = PlayerPrefs.GetInt ("IncreaseChance1", 0) == 1 ? true : false;

		if (b == true) {
			upgradeChance_extra = upgradeChance_extra + 10;
			chanceVideoGO_1.SetActive (false);
			chanceActiveGO_1.SetActive (true);
		}
		bool c = PlayerPrefs.GetInt ("IncreaseChance2", 0) == 1 ? true : false;

		if (c == true) {
			upgradeChance_extra = upgradeChance_extra + 10;
			chanceVideoGO_2.SetActive (false);
			chanceActiveGO_2.SetActive (true);
		}
	}
	/// <summary>
	/// Switches to the armour view: hides every gun table and model, shows the armour stat buttons
	/// and rebuilds the armour values. primaryBolumu is cleared, so the equip markers use the
	/// secondary key.
	/// </summary>
	public void ArmorPanel()
    {
        gunStatButtons.SetActive(false);
        armorStatButtons.SetActive(true);
        primaryBolumu = false;
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(true);
        pistolTable.SetActive(false);
        smgTable.SetActive(false);
        rifleTable.SetActive(false);
        sniperTable.SetActive(false);
        shotgunTable.SetActive(false);

        pistolModels.SetActive(false);
        smgModels.SetActive(false);
        rifleModels.SetActive(false);
        sniperModels.SetActive(false);
        shotgunModels.SetActive(false);

        ArmorUpgradeCheck();
    }
    /// <summary>
    /// Opens the pistol table. The toggles are read first so gunIndex points at the checked pistol,
    /// and the refresh at the end uses it with primaryBolumu false, comparing equip state against
    /// EquipSecondary.
    /// </summary>
    public void PistolPanel()
    {
        UITogglePistol();
        gunStatButtons.SetActive(true);
        armorStatButtons.SetActive(false);
        primaryBolumu = false;
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(false);
        pistolTable.SetActive(true);
        smgTable.SetActive(false);
        rifleTable.SetActive(false);
        sniperTable.SetActive(false);
        shotgunTable.SetActive(false);

        pistolModels.SetActive(true);
        smgModels.SetActive(false);
        rifleModels.SetActive(false);
        sniperModels.SetActive(false);
        shotgunModels.SetActive(false);

        SilahUpgradeBuyControl();
    }
    public void SmgPanel()
    {
        // Same pattern as PistolPanel, with primaryBolumu true so equip state is compared with
        // EquipPrimary; the rifle, sniper and shotgun panels below differ only in which table,
        // models and toggles they use.
        UIToggleSMG();
        primaryBolumu = true;
        gunStatButtons.SetActive(true);
        armorStatButtons.SetActive(false);
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(false);
        pistolTable.SetActive(false);
        smgTable.SetActive(true);
        rifleTable.SetActive(false);
        sniperTable.SetActive(false);
        shotgunTable.SetActive(false);

        pistolModels.SetActive(false);
        smgModels.SetActive(true);
        rifleModels.SetActive(false);
        sniperModels.SetActive(false);
        shotgunModels.SetActive(false);

        SilahUpgradeBuyControl();
    }
    public void RiflePanel()
    {
        UIToggleRIFLE();
        primaryBolumu = true;
        gunStatButtons.SetActive(true);
        armorStatButtons.SetActive(false);
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(false);
        pistolTable.SetActive(false);
        smgTable.SetActive(false);
        rifleTable.SetActive(true);
        sniperTable.SetActive(false);
        shotgunTable.SetActive(false);

        pistolModels.SetActive(false);
        smgModels.SetActive(false);
        rifleModels.SetActive(true);
        sniperModels.SetActive(false);
        shotgunModels.SetActive(false);

        SilahUpgradeBuyControl();
    }
    public void SniperPanel()
    {
        UIToggleSNIPER();
        primaryBolumu = true;
        gunStatButtons.SetActive(true);
        armorStatButtons.SetActive(false);
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(false);
        pistolTable.SetActive(false);
        smgTable.SetActive(false);
        rifleTable.SetActive(false);
        sniperTable.SetActive(true);
        shotgunTable.SetActive(false);

        pistolModels.SetActive(false);
        smgModels.SetActive(false);
        rifleModels.SetActive(false);
        sniperModels.SetActive(true);
        shotgunModels.SetActive(false);

        SilahUpgradeBuyControl();
    }
    public void ShotgunPanel()
    {
        UIToggleSHOTGUN();
        primaryBolumu = true;
        gunStatButtons.SetActive(true);
        armorStatButtons.SetActive(false);
        SoundController.Static.PlayClickSound();
        armorTable.SetActive(false);
        pistolTable.SetActive(false);
        smgTable.SetActive(false);
        rifleTable.SetActive(false);
        sniperTable.SetActive(false);
        shotgunTable.SetActive(true);

        pistolModels.SetActive(false);
        smgModels.SetActive(false);
        rifleModels.SetActive(false);
        sniperModels.SetActive(false);
        shotgunModels.SetActive(true);

        SilahUpgradeBuyControl();
    }

    // PISTOL
    public void Glock()
    {
        // Each pistol select method sets gunIndex and pistolIndex to the same value, 0 to 4, shows
        // only that pistol model, saves the index as YedekSilah and refreshes. YedekSilah is
        // written when a pistol is viewed; Equip does not write it.
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 0;
        pistolIndex = 0;
        for (int i = 0; i < pistols.Length; i++)
        {
            if (i == pistolIndex)
            {
                pistols[i].SetActive(true);
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }
        PlayerPrefs.SetInt("YedekSilah", 0);
        GunUpgradeReset();
    }
    public void USP()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 1;
        pistolIndex = 1;
        for (int i = 0; i < pistols.Length; i++)
        {
            if (i == pistolIndex)
            {
                pistols[i].SetActive(true);
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }
        PlayerPrefs.SetInt("YedekSilah", 1);
        GunUpgradeReset();
    }
    public void P228()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 2;
        pistolIndex = 2;
        for (int i = 0; i < pistols.Length; i++)
        {
            if (i == pistolIndex)
            {
                pistols[i].SetActive(true);
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }
        PlayerPrefs.SetInt("YedekSilah", 2);
        GunUpgradeReset();
    }
    public void DesertEagle()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 3;
        pistolIndex = 3;
        for (int i = 0; i < pistols.Length; i++)
        {
            if (i == pistolIndex)
            {
                pistols[i].SetActive(true);
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }
        PlayerPrefs.SetInt("YedekSilah", 3);
        GunUpgradeReset();
    }
    public void Five_Seven()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 4;
        pistolIndex = 4;
        for (int i = 0; i < pistols.Length; i++)
        {
            if (i == pistolIndex)
            {
                pistols[i].SetActive(true);
            }
            else
            {
                pistols[i].SetActive(false);
            }
        }
        PlayerPrefs.SetInt("YedekSilah", 4);
        GunUpgradeReset();
    }

    // SMG
    public void Mac10()
    {
        // The SMG select methods set gunIndex 5 to 9 with smgIndex 0 to 4 and save no key; Start
        // calls this first one to open on gunIndex 5.
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 5;
        smgIndex = 0;
        for (int i = 0; i < smgs.Length; i++)
        {
            if (i == smgIndex)
            {
                smgs[i].SetActive(true);
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void TMP()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 6;
        smgIndex = 1;
        for (int i = 0; i < smgs.Length; i++)
        {
            if (i == smgIndex)
            {
                smgs[i].SetActive(true);
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void MP5()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 7;
        smgIndex = 2;
        for (int i = 0; i < smgs.Length; i++)
        {
            if (i == smgIndex)
            {
                smgs[i].SetActive(true);
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void UMP()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 8;
        smgIndex = 3;
        for (int i = 0; i < smgs.Length; i++)
        {
            if (i == smgIndex)
            {
                smgs[i].SetActive(true);
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void P90()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 9;
        smgIndex = 4;
        for (int i = 0; i < smgs.Length; i++)
        {
            if (i == smgIndex)
            {
                smgs[i].SetActive(true);
            }
            else
            {
                smgs[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }

    // RIFLE
    public void Famas()
    {
        // The rifle select methods map gunIndex 10 to 14 onto rifleIndex 0 to 4 and refresh.
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 10;
        rifleIndex = 0;
        for (int i = 0; i < rifles.Length; i++)
        {
            if (i == rifleIndex)
            {
                rifles[i].SetActive(true);
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void Galil()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 11;
        rifleIndex = 1;
        for (int i = 0; i < rifles.Length; i++)
        {
            if (i == rifleIndex)
            {
                rifles[i].SetActive(true);
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void AK47()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 12;
        rifleIndex = 2;
        for (int i = 0; i < rifles.Length; i++)
        {
            if (i == rifleIndex)
            {
                rifles[i].SetActive(true);
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void m4A1()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 13;
        rifleIndex = 3;
        for (int i = 0; i < rifles.Length; i++)
        {
            if (i == rifleIndex)
            {
                rifles[i].SetActive(true);
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void SG552()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 14;
        rifleIndex = 4;
        for (int i = 0; i < rifles.Length; i++)
        {
            if (i == rifleIndex)
            {
                rifles[i].SetActive(true);
            }
            else
            {
                rifles[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }

    // SHOTGUN
    public void SawedOff()
    {
        // The shotgun select methods use gunIndex 15 to 17 with shotgunIndex 0 to 2.
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 15;
        shotgunIndex = 0;
        for (int i = 0; i < shotguns.Length; i++)
        {
            if (i == shotgunIndex)
            {
                shotguns[i].SetActive(true);
            }
            else
            {
                shotguns[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void Nova()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 16;
        shotgunIndex = 1;
        for (int i = 0; i < shotguns.Length; i++)
        {
            if (i == shotgunIndex)
            {
                shotguns[i].SetActive(true);
            }
            else
            {
                shotguns[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void M4()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 17;
        shotgunIndex = 2;
        for (int i = 0; i < shotguns.Length; i++)
        {
            if (i == shotgunIndex)
            {
                shotguns[i].SetActive(true);
            }
            else
            {
                shotguns[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }

    // SNIPER
    public void M1_Garand()
    {
        // The sniper select methods use gunIndex 18 to 20 with sniperIndex 0 to 2; indexes 19 and
        // 20 both have a full upgrade product case in IAP_30_Button_Update.
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 18;
        sniperIndex = 0;
        for (int i = 0; i < snipers.Length; i++)
        {
            if (i == sniperIndex)
            {
                snipers[i].SetActive(true);
            }
            else
            {
                snipers[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void AWP()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 19;
        sniperIndex = 1;
        for (int i = 0; i < snipers.Length; i++)
        {
            if (i == sniperIndex)
            {
                snipers[i].SetActive(true);
            }
            else
            {
                snipers[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }
    public void Barret()
    {
        equipBildirimGo.SetActive(false);
        SoundController.Static.PlayClickSound();
        gunIndex = 20;
        sniperIndex = 2;
        for (int i = 0; i < snipers.Length; i++)
        {
            if (i == sniperIndex)
            {
                snipers[i].SetActive(true);
            }
            else
            {
                snipers[i].SetActive(false);
            }
        }
        GunUpgradeReset();
    }


}
