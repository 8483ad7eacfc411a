// Plain stand-in for the engine's billing service: it answers unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider {}

	public class StandardPurchasingModule {
		StandardPurchasingModule() {}
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() => instance;
	}

	public class ConfigurationBuilder {
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
		ConfigurationBuilder() {}
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			definitions.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}

	public enum ProductType { Consumable }

	public class ProductDefinition {
		public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
	}

	public class Product {
		public Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; }
	}

	public class ProductCollection {
		internal ProductCollection(Product[] all) { this.all = all; }
		public Product[] all { get; }
	}

	public class PurchaseEventArgs {
		/// <summary>Made only by tests: nothing in this store ever marks a purchase paid.</summary>
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
		public Product purchasedProduct { get; }
	}

	public enum PurchaseProcessingResult { Complete }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public enum PurchaseFailureReason { PaymentDeclined }

	public static class UnityPurchasing {
		/// <summary>Initialises at once, with one product per AddProduct.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			Product[] all = new Product[builder.definitions.Count];
			for (int i = 0; i < all.Length; i++) all[i] = new Product(builder.definitions[i]);
			// Unity IAP initialises asynchronously and can report OnInitializeFailed, but this
			// stub reports success before Initialize returns and never calls OnInitializeFailed.
			listener.OnInitialized(new StoreController(listener, new ProductCollection(all)), new ExtensionProvider());
		}
	}

	/// <summary>Every purchase is declined: this store answers unpaid.</summary>
	internal class StoreController : IStoreController {
		readonly IStoreListener listener;
		public StoreController(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }
		public ProductCollection products { get; }
		/// <summary>
		/// Unity IAP would pass the product to the store and answer later through ProcessPurchase
		/// or OnPurchaseFailed. This stub fails the purchase before InitiatePurchase returns.
		/// </summary>
		public void InitiatePurchase(Product product) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); }
	}

	internal class ExtensionProvider : IExtensionProvider {}
}
