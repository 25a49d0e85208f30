/*
 * Sells gold packs and gun full upgrades through Unity IAP. Start registers the gold packs as
 * consumables and the upgrades as non-consumables, then starts initialization. OnInitialized
 * stores the controller and extension provider, which every Buy method needs before it can start a
 * purchase. ProcessPurchase finds the product id's position in parallel arrays to get a gold
 * amount or a gun index, grants it, and reports the purchase complete. Failed initialization and
 * failed purchases are only logged.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The in-app store: gold packs and the full upgrade (level 30) of a gun. A purchase the store
/// completes grants what it is named for.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener {

	public static Purchaser Instance;
	public static IStoreController m_StoreController;
	static IExtensionProvider m_StoreExtensionProvider;

	public static string gem_100 = "gem_100";
	public static string gem_250 = "gem_250";
	public static string gem_500 = "gem_500";
	public static string gem_1000 = "gem_1000";
	public static string gem_5000 = "gem_5000";
	public static string ump = "full_upgrade_ump";
	public static string p90 = "full_upgrade_p90";
	public static string ak47 = "full_upgrade_ak47";
	public static string m4a1 = "full_upgrade_m4a1";
	public static string sg552 = "full_upgrade_sg552";
	public static string aug = "full_upgrade_aug";
	public static string m249 = "full_upgrade_m249";
	public static string g3 = "full_upgrade_g3";
	public static string sg550 = "full_upgrade_sg550";
	public static string awp = "full_upgrade_awp";

	// Gun index of each full-upgrade product, as SilahSecim numbers them.
	static readonly string[] upgradeIds = { ump, p90, ak47, m4a1, sg552, aug, m249, g3, sg550, awp };
	/// <summary>
	/// Parallel to upgradeIds, matched by position: ak47 is third in upgradeIds, so buying it
	/// grants gun 12.
	/// </summary>
	static readonly int[] upgradeGuns = { 8, 9, 12, 13, 14, 15, 16, 18, 19, 20 };
	static readonly string[] gemIds = { gem_100, gem_250, gem_500, gem_1000, gem_5000 };
	/// <summary>
	/// Parallel to gemIds in the same way: gem_500 is third, so it adds 500 gold.
	/// </summary>
	static readonly int[] gemAmounts = { 100, 250, 500, 1000, 5000 };
	const int fullUpgradeLevel = 30;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (string id in gemIds) builder.AddProduct(id, ProductType.Consumable);
		foreach (string id in upgradeIds) builder.AddProduct(id, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized()
	{
		// Both are set together in OnInitialized. Until then, or after initialization fails, each
		// Buy call only logs and returns.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	void BuyProductID(string productId)
	{
		if (!IsInitialized())
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
			return;
		}
		Product product = m_StoreController.products.WithID(productId);
		// An id Start did not register, or a product the store marks unavailable, is logged and
		// nothing is bought.
		if (product != null && product.availableToPurchase)
			m_StoreController.InitiatePurchase(product);
		else
			Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
	}

	public void BuyConsumable_Gem_100() { BuyProductID(gem_100); }
	public void BuyConsumable_Gem_250() { BuyProductID(gem_250); }
	public void BuyConsumable_Gem_500() { BuyProductID(gem_500); }
	public void BuyConsumable_Gem_1000() { BuyProductID(gem_1000); }
	public void BuyConsumable_Gem_5000() { BuyProductID(gem_5000); }
	public void Buy_UMP() { BuyProductID(ump); }
	public void Buy_P90() { BuyProductID(p90); }
	public void Buy_AK47() { BuyProductID(ak47); }
	public void Buy_M4A1() { BuyProductID(m4a1); }
	public void Buy_SG552() { BuyProductID(sg552); }
	public void Buy_AUG() { BuyProductID(aug); }
	public void Buy_M249() { BuyProductID(m249); }
	public void Buy_G3() { BuyProductID(g3); }
	public void Buy_SG550() { BuyProductID(sg550); }
	public void Buy_Awp() { BuyProductID(awp); }

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;
		// Each id is in at most one of the two arrays, so a purchase grants gold or an upgrade,
		// never both. An id found in neither is still completed, with nothing granted.
		int gem = System.Array.IndexOf(gemIds, id);
		if (gem >= 0)
			CoinController.Static.AddGold(gemAmounts[gem]);
		int gun = System.Array.IndexOf(upgradeIds, id);
		if (gun >= 0)
		{
			int gunIndex = upgradeGuns[gun];
			// Marks the gun as owned.
			PlayerPrefs.SetInt("SilahAlindi" + gunIndex, 1);
			// The saved level only goes up: a gun at level 12 becomes 30, while one already at 35
			// stays at 35.
			PlayerPrefs.SetInt("SilahSeviye" + gunIndex, Mathf.Max(fullUpgradeLevel, PlayerPrefs.GetInt("SilahSeviye" + gunIndex, 0)));
			// The armory refreshes its view, then the database is saved with the new ownership and
			// level.
			SilahSecim.Static.SilahUpgradeBuyControl();
			ObnozoDataBase.Static.UpdateDatabase();
		}
		Debug.Log("ProcessPurchase: PASS. Product: " + id);
		// Returning Complete tells the store the grant is done, so the same purchase is not sent
		// to ProcessPurchase again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed: FAIL. Product: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
	}
}
