/*
 * Registers five consumable chilli packages with Unity IAP when the shared instance is built. Once
 * initialization succeeds, it maps the store products onto TTIAPProduct values. PurchaseProduct
 * stores a callback and starts a purchase. The store listener methods later call that callback,
 * either with true and the product's enum value as an int, or with false and 0. Only one callback
 * is kept, so a new purchase replaces the one a pending result will reach.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.Purchasing;

public class TTIAPClient : UnityEngine.Object, IStoreListener {

	// CHILLIES PRODUCT KEYS
	const string TTProductChillies50 = "tabasco_thief.50.chillies";
	const string TTProductChillies120 = "tabasco_thief.120.chillies";
	const string TTProductChillies500 = "tabasco_thief.500.chillies";
	const string TTProductChillies1000 = "tabasco_thief.1000.chillies";
	
	// SPECIAL CHILLIES PRODUCT KEY
	const string TTSpecialProductChillies90 = "tabasco_thief.special.90.chillies";

	public static int kValueOfChilliesByVideo = 2;
	
	// SINGLETON BEHAVIOUR
	public static TTIAPClient shared = new TTIAPClient();
	
	// IAP PROPERTIES
	private IStoreController storeController;
	/// <summary>
	/// Set by the latest PurchaseProduct that reached the store and never cleared, so later
	/// failures and purchases also report to it.
	/// </summary>
	private UnityAction<Boolean, int> productPurchaseCallback;
	private System.Collections.Generic.Dictionary<TTIAPProduct, UnityEngine.Purchasing.Product> products;

	private TTIAPClient(){
		this.SyncStoreData();
	}

	private void SyncStoreData(){
		// The map is recreated on every attempt, so a retry from OnInitializeFailed starts empty
		// and OnInitialized can Add without duplicate keys.
		products = new System.Collections.Generic.Dictionary<TTIAPProduct, UnityEngine.Purchasing.Product>();
		StandardPurchasingModule purchasingModule = StandardPurchasingModule.Instance();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(purchasingModule);

		builder.AddProduct(TTProductChillies50, ProductType.Consumable);
		builder.AddProduct(TTProductChillies120, ProductType.Consumable);
		builder.AddProduct(TTProductChillies500, ProductType.Consumable);
		builder.AddProduct(TTProductChillies1000, ProductType.Consumable);
		builder.AddProduct(TTSpecialProductChillies90, ProductType.Consumable);

		// Initialization completes later through OnInitialized or OnInitializeFailed. Until then
		// storeController is null and isStoreReady is false.
		UnityPurchasing.Initialize(this, builder);
	}

	public void requestProducts (){
		Debug.Log("Init IAP");
	}
	
	public UnityEngine.Purchasing.Product GetProduct(TTIAPProduct productType){
		if (!products.ContainsKey(productType)) {
			return null;
		}
		return products[productType];
	}

	public void PurchaseProduct(TTIAPProduct productType, UnityAction<Boolean, int> result){
		UnityEngine.Purchasing.Product product = GetProduct(productType);
		// If the store is not ready or the product was not mapped, the caller gets (false, 0) at
		// once and the stored callback is left unchanged.
		if (isStoreReady && product != null) {
			productPurchaseCallback = result;
			storeController.InitiatePurchase(product);
		} else {
			result(false, 0);
		}
	}

	public bool isStoreReady { get { return storeController != null; } }

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		storeController = controller;
		foreach (UnityEngine.Purchasing.Product product in controller.products.all) {
			// Products are matched by store-specific id against the registered keys; ids that
			// match none are skipped.
			string productId = product.definition.storeSpecificId;
			if (productId == TTProductChillies50) {
				products.Add(TTIAPProduct.LittlePackage, product);
			} else if (productId == TTProductChillies120) {
				products.Add(TTIAPProduct.MediumPackage, product);
			} else if (productId == TTProductChillies500) {
				products.Add(TTIAPProduct.BigPackage, product);
			} else if (productId == TTProductChillies1000) {
				products.Add(TTIAPProduct.KingPackage, product);
			} else if (productId == TTSpecialProductChillies90) {
				products.Add(TTIAPProduct.SpecialPackage, product);
			}
		}
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		// Starts initialization again at once, then reports failure to any stored purchase
		// callback.
		SyncStoreData(); // RE-INIT
		if (productPurchaseCallback != null) {
			productPurchaseCallback(false, 0);
		}
	}

	public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, PurchaseFailureReason p){
		if (productPurchaseCallback != null) {
			productPurchaseCallback(false, 0);
		}
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		string productId = e.purchasedProduct.definition.storeSpecificId;
		int productKey = 0;
		// Comparamos el ID de compra de la tienda
		if (productId == TTProductChillies50) {
			// An enum's GetHashCode is its underlying integer, so the callback receives the enum's
			// numeric value. An unmatched id leaves 0.
			productKey = TTIAPProduct.LittlePackage.GetHashCode();
		} else if (productId == TTProductChillies120) {
			productKey = TTIAPProduct.MediumPackage.GetHashCode();
		} else if (productId == TTProductChillies500) {
			productKey = TTIAPProduct.BigPackage.GetHashCode();
		} else if (productId == TTProductChillies1000) {
			productKey = TTIAPProduct.KingPackage.GetHashCode();
		} else if (productId == TTSpecialProductChillies90) {
			productKey = TTIAPProduct.SpecialPackage.GetHashCode();
		}
		// Agregamos el producto en cuestion
		if (productPurchaseCallback != null) {
			productPurchaseCallback(true, productKey);
		}
		// Complete is returned even without a callback, which tells Unity IAP the consumable has
		// been delivered.
		return PurchaseProcessingResult.Complete;
	}
}
