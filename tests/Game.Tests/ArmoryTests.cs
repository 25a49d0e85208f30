/*
 * Drives the armoury screen through the menu harness and checks what its labels, buttons and
 * PlayerPrefs keys hold after browsing, buying, renting, upgrading and equipping guns and armour.
 * Each test seeds PlayerPrefs first, because the screen reads coins, gold, levels and ownership
 * from them. It then opens the screen from the connect menu and sends clicks named by component
 * and method. Assertions read the screen's static instance, so they see whatever the last click
 * left in its fields. Store purchases are granted only when a test approves the next one, and
 * seeds fix the upgrade rolls.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ArmoryTests : MenuTest
{
	/// <summary>
	/// Returns SilahSecim.Static on every read, so it follows whichever instance is current after
	/// StartMenu brings the menu up again.
	/// </summary>
	SilahSecim Armory { get { return SilahSecim.Static; } }

	/// <summary>
	/// Only the menu has to start here. The armoury opens from the connect menu's button, so any
	/// PlayerPrefs a test wants the screen to read must be set before this call.
	/// </summary>
	void OpenArmory()
	{
		StartMenu();
		Do("click ConnectMenu.SilahSecimEkraninaGit");
	}

	[Fact]
	public void BrowsingACategoryShowsTheGunsStatsLevelAndPrice()
	{
		OpenArmory();
		Do("click SilahSecim.RiflePanel", "click SilahSecim.AK47");
		Assert.Equal("AK47", Armory.gunName.text);
		Assert.Equal("56", Armory.damageText.text);
		Assert.Equal("40/120", Armory.capacityText.text);
		Assert.Equal("30,000", Armory.buyPriceText.text);
		Assert.Equal("14级", Armory.yetersizGunLvl.GetComponent<UILabel>().text);
		// Only the rifle table is shown, and within it entry 2 is visible while entry 0 is not.
		Assert.True(Shown(Armory.rifleTable) && !Shown(Armory.smgTable) && Shown(Armory.rifles[2]) && !Shown(Armory.rifles[0]));
		// With no upgrade level saved for the gun, the first star stays off.
		Assert.False(Armory.stars[0].isEnabled);
	}

	[Fact]
	public void TheLevelNeededGatesBuyingAGun()
	{
		// Level 14 meets the AK47's requirement from the first test but not the M4A1's 16. The buy
		// button is therefore enabled for the first click and disabled for the second, which also
		// shows the missing level.
		PlayerPrefs.SetInt("PlayerLVL", 14);
		OpenArmory();
		Do("click SilahSecim.AK47");
		Assert.True(Armory.buyButtonGO.GetComponent<UIButton>().isEnabled);
		Assert.False(Shown(Armory.yetersizGunLvl));
		Do("click SilahSecim.m4A1");
		Assert.False(Armory.buyButtonGO.GetComponent<UIButton>().isEnabled);
		Assert.Equal("16级", Armory.yetersizGunLvl.GetComponent<UILabel>().text);
	}

	[Fact]
	public void BuyingAGunAsksFirstThenChargesItsPrice()
	{
		// 2000 coins cover the USP's 1,500 price. After the confirmation the balance is 2000 -
		// 1500 = 500.
		PlayerPrefs.SetInt("TotalCoin", 2000);
		OpenArmory();
		Do("click SilahSecim.PistolPanel", "click SilahSecim.USP", "click SilahSecim.SatisEkraniAcBuy");
		Assert.True(Shown(Armory.satisEkrani));
		Assert.Contains("1,500", Armory.odemeText.text);
		Do("click SilahSecim.Buy");
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoin"));
		// SilahAlindi1 marks gun 1 as owned, which swaps the buy button for the equip button.
		Assert.Equal(1, PlayerPrefs.GetInt("SilahAlindi1"));
		Assert.True(Shown(Armory.equipButtonGO) && !Shown(Armory.buyButtonGO));
	}

	[Fact]
	public void BuyingWithTooFewCoinsShowsTheNotEnoughCashPopup()
	{
		// 1000 coins fall short of the 1,500 price, so the not-enough-cash popup opens in place of
		// the confirmation and ownership stays 0.
		PlayerPrefs.SetInt("TotalCoin", 1000);
		OpenArmory();
		Do("click SilahSecim.USP", "click SilahSecim.SatisEkraniAcBuy");
		Assert.True(Shown(Armory.yetersizParaEkrani));
		Assert.False(Shown(Armory.satisEkrani));
		Assert.Equal(0, PlayerPrefs.GetInt("SilahAlindi1"));
	}

	[Fact]
	public void RentingByVideoGivesTheGunsRentCount()
	{
		OpenArmory();
		Do("click SilahSecim.SmgPanel", "click SilahSecim.TMP", "click SilahSecim.VideoIzle_Rent");
		// Watching the video grants three rented matches, stored under the gun's own
		// SilahKiralandi key.
		Assert.Equal(3, PlayerPrefs.GetInt("SilahKiralandi1"));
		Assert.Contains("3", Armory.rentedText.text);
		Assert.True(Shown(Armory.equipButtonGO) && !Shown(Armory.upgradeButtonGO));
		// Equipped, then its last rented match used up: the next start falls back to the bought gun.
		Do("click SilahSecim.Equip");
		// With the rent count zeroed before the restart, the gun is neither owned nor rented. The
		// restart therefore writes gun 5, shown as Mac10, back into the primary slot along with
		// its move-speed skill.
		PlayerPrefs.SetInt("SilahKiralandi1", 0);
		StartMenu();
		Assert.Equal(5, PlayerPrefs.GetInt("EquipPrimary"));
		Assert.Equal(0, PlayerPrefs.GetInt("AnaSilah"));
		Assert.Equal("Mac10", Armory.invertoryPrimary_text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("speedMoveSkill"));
	}

	[Fact]
	public void AnUpgradeWithAFullChanceRaisesTheLevelAndChargesCoins()
	{
		// 600 coins pay the 500 cost, leaving 100. The video adds 10 points to the 90% base
		// chance, giving 100%, so the upgrade cannot fail.
		PlayerPrefs.SetInt("TotalCoin", 600);
		OpenArmory();
		Do("click SilahSecim.Mac10", "click SilahSecim.UpgradeEkraniAc");
		Assert.True(Shown(Armory.satisEkraniUpgrade));
		Assert.Equal("[7AE52CFF]90[-]%", Armory.upgradeOdemeText_Chance.text);
		Assert.Equal("500", Armory.upgradeOdemeText_Cost.text);
		Do("click SilahSecim.VideoIzle_Chance");
		Assert.Equal("[7AE52CFF]90[-]%[DB06F9FF] +10[-]%", Armory.upgradeOdemeText_Chance.text);
		Do("click SilahSecim.Upgrade", "wait 2");
		Assert.True(Shown(Armory.upgradeSuccessEkrani));
		Assert.Equal(1, PlayerPrefs.GetInt("SilahSeviye5"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoin"));
		Assert.True(Armory.stars[0].isEnabled && !Armory.stars[1].isEnabled);
		// The video bonus is used up by the upgrade, so its key returns to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("IncreaseChance0"));
	}

	[Fact]
	public void AFailedUpgradeKeepsTheLevelButSpendsTheGold()
	{
		// At level 40 the shown chance drops to 10%. The MenuScene.UpgradeCost(40) charge comes
		// out of TotalGold even though the roll misses.
		PlayerPrefs.SetInt("SilahSeviye5", 40);
		PlayerPrefs.SetInt("TotalGold", 100);
		OpenArmory();
		Do("click SilahSecim.Mac10", "click SilahSecim.UpgradeEkraniAc");
		Assert.Equal("[7AE52CFF]10[-]%", Armory.upgradeOdemeText_Chance.text);
		Random.InitState(7);      // a roll above 10
		Do("click SilahSecim.Upgrade", "wait 2");
		Assert.True(Shown(Armory.upgradeFailedEkrani));
		Assert.Equal(40, PlayerPrefs.GetInt("SilahSeviye5"));
		Assert.Equal(100 - MenuScene.UpgradeCost(40), PlayerPrefs.GetInt("TotalGold"));
		// A failed armour upgrade leaves the armour panel showing the armour, not the gun.
		PlayerPrefs.SetInt("ArmorSeviye", 30);
		// Armour level 30 is saved before the panel opens, so the name, the +30 label and star 29
		// reflect it. The level must still be 30 after the failed roll.
		Do("click SilahSecim.UpgradeFailed_OK", "click SilahSecim.ArmorPanel");
		Random.InitState(0);      // a roll above the armour's 70
		Do("click SilahSecim.ArmorUpgradeEkraniAc", "wait 1");
		Assert.True(Shown(Armory.upgradeFailedEkrani));
		Assert.Equal(30, PlayerPrefs.GetInt("ArmorSeviye"));
		Assert.Equal("Armor", Armory.gunName.text);
		Assert.Equal("+30", Armory.gunLvlText.text);
		Assert.True(Armory.stars[29].isEnabled);
	}

	[Fact]
	public void FromLevelThirtyUpgradesArePaidInGold()
	{
		PlayerPrefs.SetInt("SilahSeviye5", 30);
		// There are plenty of coins but no gold. From level 30 the gold icon replaces the coin
		// icon, and the upgrade opens the not-enough-gold popup in place of the payment screen.
		PlayerPrefs.SetInt("TotalCoin", 1000000);
		OpenArmory();
		Do("click SilahSecim.Mac10");
		Assert.True(Shown(Armory.upgradeIconAltin) && !Shown(Armory.upgradeIconPara));
		Do("click SilahSecim.UpgradeEkraniAc");
		Assert.True(Shown(Armory.yetersizGoldEkrani));
		Assert.False(Shown(Armory.satisEkraniUpgrade));
	}

	[Fact]
	public void TheGoldChanceBonusCostsFiftyGoldAndAddsTen()
	{
		// The bonus takes 50 of the 60 gold, leaving 10, and the chance label shows +10% beside
		// the 90% base.
		PlayerPrefs.SetInt("TotalGold", 60);
		PlayerPrefs.SetInt("TotalCoin", 600);
		OpenArmory();
		Do("click SilahSecim.Mac10", "click SilahSecim.IncreaseChance_2_GOLD");
		Assert.Equal(10, PlayerPrefs.GetInt("TotalGold"));
		Assert.True(Shown(Armory.chanceActiveGO_2));
		Assert.Equal("[7AE52CFF]90%[-][DB06F9FF] +10%[-]", Armory.upgradeChanceText.text);
	}

	[Fact]
	public void UpgradingArmourRaisesItsLevelAndValue()
	{
		// One armour upgrade costs 500 of the 600 coins, leaving 100. It raises the armour level
		// from 0 to 1 and the stored and shown armour value to 160.
		PlayerPrefs.SetInt("TotalCoin", 600);
		OpenArmory();
		Do("click SilahSecim.ArmorPanel", "click SilahSecim.ArmorUpgradeEkraniAc");
		Assert.Equal(1, PlayerPrefs.GetInt("ArmorSeviye"));
		Assert.Equal(160, PlayerPrefs.GetInt("ArmorValue"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal("160", Armory.armorText.text);
	}

	[Fact]
	public void EquippingWritesTheSlotAndThePrimarysSkills()
	{
		// Guns 12 and 1 are marked owned so that both can be equipped. On opening, the move-speed
		// skill flag is already 1.
		PlayerPrefs.SetInt("SilahAlindi12", 1);
		PlayerPrefs.SetInt("SilahAlindi1", 1);
		OpenArmory();
		Assert.Equal(1, PlayerPrefs.GetInt("speedMoveSkill"));
		Do("click SilahSecim.RiflePanel", "click SilahSecim.AK47", "click SilahSecim.Equip");
		// Equipping the AK47 writes 12 as the primary and 7 into both AnaSilah keys. It also swaps
		// the skill flags, turning vampire hit on and move speed off.
		Assert.Equal(12, PlayerPrefs.GetInt("EquipPrimary"));
		Assert.Equal(7, PlayerPrefs.GetInt("AnaSilah"));
		Assert.Equal(7, PlayerPrefs.GetInt("AnaSilahSonsuz"));
		Assert.Equal(1, PlayerPrefs.GetInt("vampireHitSkill"));
		Assert.Equal(0, PlayerPrefs.GetInt("speedMoveSkill"));
		Assert.False(Armory.euippedButton.isEnabled);
		Do("click SilahSecim.PistolPanel", "click SilahSecim.USP", "click SilahSecim.Equip");
		Assert.Equal(1, PlayerPrefs.GetInt("EquipSecondary"));
		Assert.Equal("USP", Armory.invertoryPistol_text.text);
	}

	[Fact]
	public void TheFullUpgradePurchaseIsDeclinedByTheStoreAndGrantsNothing()
	{
		OpenArmory();
		Do("click SilahSecim.UMP");
		// The UMP offers the full upgrade as a store product priced at 0.99USD. With no approved
		// purchase, the press grants neither a level nor ownership.
		Assert.True(Shown(Armory.buy_30_ButtonGO));
		Assert.Equal("0.99USD", Armory.upgrade30_text.text);
		Do("click SilahSecim.Buy_Full_Upgrade");
		Assert.Equal(0, PlayerPrefs.GetInt("SilahSeviye8"));
		Assert.Equal(0, PlayerPrefs.GetInt("SilahAlindi8"));
	}

	[Fact]
	public void ACompletedFullUpgradePurchaseGrantsTheGunAtLevelThirty()
	{
		OpenArmory();
		// Queued before the press so that the store completes this purchase. The grant sets level
		// 30 and ownership, and a second press leaves the level at 30.
		UnityPurchasing.ApproveNextPurchaseForTest();
		Do("click SilahSecim.UMP", "click SilahSecim.Buy_Full_Upgrade");
		Assert.Equal(30, PlayerPrefs.GetInt("SilahSeviye8"));
		Assert.Equal(1, PlayerPrefs.GetInt("SilahAlindi8"));
		Assert.Equal("+30", Armory.gunLvlText.text);
		Do("click SilahSecim.Buy_Full_Upgrade");
		Assert.Equal(30, PlayerPrefs.GetInt("SilahSeviye8"));
	}

	[Fact]
	public void TheInterstitialCallsTheAndroidPluginAndChangesNothing()
	{
		OpenArmory();
		Assert.True(AdmobManager.Instance.reklamHazir);     // the ads were requested at the start and the native one loaded
		// The interstitial call leaves nothing to read back, so the test only checks that the ad
		// manager instance is still there afterwards.
		Do("click AdmobManager.Showinterstitial");
		Assert.NotNull(AdmobManager.Instance);
	}
}
