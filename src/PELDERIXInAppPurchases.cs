using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class SKU{
	public string ID;
	public string skuName;
	public float skuPrice;
	public string currency;
	public ProductType productType;
}

public class PELDERIXInAppPurchases : MonoBehaviour, IStoreListener{
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	public List<SKU> SKUS;

	public static PELDERIXInAppPurchases instance;
	public static void log(string msg){
		Debug.Log (msg);
	}

	static IGSSInAppPurchases callbackObj;
	void Awake(){
		if (instance == null) {
			instance = this;
		}else if(instance != this){
			Destroy (this.gameObject);
		}
		DontDestroyOnLoad (this.gameObject);
	}


	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (m_StoreController == null) {
			log ("Initin IAP");
			InitializePurchasing ();
			log ("Init IAP Done");
		}
	}


	public void InitializePurchasing() {
		if (IsInitialized()) {
			return;
		}    
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (var sku in SKUS) {
			if (sku.productType == ProductType.Consumable) {
				builder.AddProduct(sku.ID, ProductType.Consumable);
			} else 
			if (sku.productType ==ProductType.NonConsumable) {
				builder.AddProduct(sku.ID, ProductType.NonConsumable);
			}
		}
		UnityPurchasing.Initialize (this, builder);
		Debug.Log ("SKU List Size::" + SKUS.Count);
	}

	private static bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	public static void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			// Look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
		

	public static void PurchaseItem(string sku,MonoBehaviour context){
		if (context != null) {
			callbackObj = context as IGSSInAppPurchases;
			BuyProductID (sku);
		}
	}

	public static void restorePurchases(MonoBehaviour context){
		if (context != null) {
			callbackObj = context as IGSSInAppPurchases;
			if (!IsInitialized()) {
				Debug.Log ("RestorePurchases FAIL. Not initialized.");
				return;
			}

			// We are on an Apple platform
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
				Debug.Log ("RestorePurchases started ...");
				var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();
				apple.RestoreTransactions ((result) => {
					// The first phase of restoration. If no more responses are received on ProcessPurchase then 
					// no purchases are available to be restored.
					Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				});

			} else {// Not an Apple platform. No-op.
				Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			}

		}
	}

	#region BASIC CLASSES
	//	Basic Classes
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	//Report the Purchased Item
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		if (callbackObj != null) {
			callbackObj.PurchaseSuccessful (args.purchasedProduct.definition.id);
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
		else {
			Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	//Faliled The Purchased SKU
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
		if (callbackObj != null) {
			callbackObj.PurchaseFailed (product.definition.id);
		}
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	public void onRestoreTransactionsFinished(bool success){
		if (callbackObj != null) {
			callbackObj.PurchaseSuccessful ("restored");
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
	}
	#endregion
}
