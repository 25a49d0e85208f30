// Stand-in for Unity IAP: the store initializes with the products the game asks for and declines
// every purchase (unpaid). Only a test's own call lets the next purchase through.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, ProductUnavailable, UserCancelled, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { }
	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class ProductMetadata
	{
		public decimal localizedPrice { get; internal set; }
		public string isoCurrencyCode { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static bool approveNext;

		/// <summary>For tests only: the store lets the next purchase through.</summary>
		public static void ApproveNextPurchaseForTest() { approveNext = true; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener);
			foreach (ProductDefinition d in builder.products)
				store.products.all.Add(new Product { definition = d, availableToPurchase = true, metadata = new ProductMetadata { localizedPrice = 0.99m, isoCurrencyCode = "USD" } });
			// OnInitialized runs before Initialize returns; Unity IAP calls it later, once the
			// store has answered.
			listener.OnInitialized(store, new Extensions());
		}

		class Extensions : IExtensionProvider { }

		class Store : IStoreController
		{
			readonly IStoreListener listener;
			public Store(IStoreListener listener) { this.listener = listener; products = new ProductCollection(); }
			public ProductCollection products { get; private set; }
			public void InitiatePurchase(Product product)
			{
				if (!approveNext) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
				approveNext = false;
				// The Complete or Pending answer is ignored, so no purchase is held pending,
				// unlike Unity IAP.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
