/*
 * Connects the game's purchase interface to Unity IAP. Start builds a product configuration from
 * the default product catalog and begins asynchronous initialization. The store's callback then
 * fills two static references, and every purchase, price lookup and restore checks those first.
 * Purchases start through the store controller and end in ProcessPurchase or OnPurchaseFailed,
 * which raise this class's events. Restore results from the Apple callback are stored in two flags
 * and turned into events in Update.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using BundleFramework.IAP;
using SelnetixGames;
using GameDataEditor.Enums;

public class UnityIAPImpl : IAPHandlerMB, IIAPHandler, IStoreListener
{
	/// <summary>
	/// Static, so the controller is shared by every instance of this component, and Start skips
	/// initialization once it is set.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	/// <summary>
	/// Set by the restore callback and consumed by Update. Update resets each flag before raising
	/// its event, so each result is reported once.
	/// </summary>
	private bool fireRestoreIsSuccessful = false;
	private bool fireRestoreIsFailure = false;

	/// <summary>
	/// Returns this instance, so callers reach the purchase interface through the component itself.
	/// </summary>
	public override IIAPHandler Handler { get { return this; } }

	// Events
	public event EventHandler OnPurchaseFailure;
	public event EventHandler OnRestoreSuccessful;
	public event EventHandler OnRestoreFailure;
	public event EventHandler<PurchaseSuccessfulEventArgs> OnPurchaseSuccessful;

	// Use this for initialization
	void Start()
	{
		// Only the controller is checked here; InitializePurchasing checks both references again.
		// The log line is written as soon as the asynchronous call starts, and the result comes
		// later in OnInitialized or OnInitializeFailed.
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
			Debug.Log("Purchasing Initialized!");
		}
	}

	/// <summary>
	/// Initializes the purchasing.
	/// </summary>
	public void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// Loads the catalog stored with the project; every valid item in it is registered with the
		// builder.
		ProductCatalog productCatalog = ProductCatalog.LoadDefaultCatalog();

		// Add products:
		foreach (ProductCatalogItem item in productCatalog.allValidProducts)
		{
			// An item with per-store IDs registers each ID under its store name. An item without
			// them is added under its catalog id only.
			if (item.allStoreIDs.Count > 0)
			{
				IDs ids = new IDs();
				foreach (StoreID storeId in item.allStoreIDs)
				{
					ids.Add(storeId.id, storeId.store);
				}
				builder.AddProduct(item.id, item.type, ids);
			}
			else
			{
				builder.AddProduct(item.id, item.type);
			}
		}

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}


	/// <summary>
	/// OnInitialized sets both references together, so checking both rejects a set-up that has not
	/// reached that callback.
	/// </summary>
	private bool IsInitialized()
	{
		// Only say we are initialized if BOTH the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	#region IIAOHandler

	/// <summary>
	/// Reads item data from IAPUtil only, so it works before the store is initialized.
	/// </summary>
	IAPItem IIAPHandler.GetStoreItemData(InAppPurchasesID itemID)
	{
		return IAPUtil.GetItem(itemID);
	}
	#endregion

	#region IStoreListener

	/// <summary>
	/// Stores into the static fields, which makes IsInitialized true for every instance.
	/// </summary>
	void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("UnityIAPImpl::OnInitialized => PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the player.
		Debug.Log("UnityIAPImpl::OnInitializeFailed => FAIL : " + error);
	}


	void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

		// Invoke the event
		if (OnPurchaseFailure != null)
		{
			OnPurchaseFailure(this, null);
		}
	}

	/// <summary>
	/// Listeners must finish granting the item inside the OnPurchaseSuccessful handler, because
	/// this method returns Complete right after raising the event, whatever they do.
	/// </summary>
	PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e)
	{
		Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));

		// Prepare Purchase Successful event args
		PurchaseSuccessfulEventArgs args = new PurchaseSuccessfulEventArgs();
		// Listeners receive the store product id from the catalog, not the InAppPurchasesID value
		// that was passed to PurchaseStoreItem.
		args.StoreItemID = e.purchasedProduct.definition.id;

		// Invoke the event
		if (OnPurchaseSuccessful != null)
		{
			OnPurchaseSuccessful(this, args);
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
		// and when that save is delayed.
		Debug.Log("ProcessPurchase: END");
		return PurchaseProcessingResult.Complete;
	}

	#endregion


	#region IIAPHandler

	// Buy the product with the id. Expect response in events
	void IIAPHandler.PurchaseStoreItem(InAppPurchasesID id)
	{
		// Buy the product with the id in the product catalog
		try
		{
			// If Purchasing has been initialized ...
			if (IsInitialized())
			{
				// ... look up the Product reference with the general product identifier the uniqueId from the Product Catalog.
				IAPItem item = IAPUtil.GetItem(id);
				// IAPUtil maps the game's enum id to an itemCode. That code must match a product
				// id registered from the catalog, or WithID yields null and the else branch
				// reports failure.
				Product p = m_StoreController.products.WithID(item.itemCode);

				// If the look up found a product for this device's store and that product is ready to be sold ... 
				if (p != null && p.availableToPurchase)
				{
					Debug.Log(string.Format("Purchasing product asychronously: '{0}'", p.definition.id));
					// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
					// asynchronously.
					m_StoreController.InitiatePurchase(p);
				}
				else
				{
					// ... report the product look-up failure situation  
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
					// Failure is raised synchronously here, so a caller can receive
					// OnPurchaseFailure before PurchaseStoreItem returns.
					if (OnPurchaseFailure != null) OnPurchaseFailure(this, null);
				}
			}
			// Otherwise ...
			else
			{
				// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
				// retrying initialization.
				Debug.Log("BuyProductID FAIL. Not initialized.");
				if (OnPurchaseFailure != null) OnPurchaseFailure(this, null);
			}
		}
		catch (Exception e)
		{
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
			// Any exception from the lookup or from starting the purchase becomes a failure event
			// instead of propagating to the caller.
			if (OnPurchaseFailure != null) OnPurchaseFailure(this, null);
		}
	}


	/// <summary>
	/// Returns the store's localized price only when initialized. Otherwise, or if anything throws,
	/// for example when WithID finds no product and p is null, it returns "NOT AVAILABLE".
	/// </summary>
	string IIAPHandler.GetLocalizedPriceString(InAppPurchasesID itemID)
	{
		// Look up the localized price of the product with the id in the product catalog
		try
		{
			// If Purchasing has been initialized ...
			if (IsInitialized())
			{
				IAPItem item = IAPUtil.GetItem(itemID);
				Product p = m_StoreController.products.WithID(item.itemCode);
				return p.metadata.localizedPriceString;
			}
			else
			{
				return "NOT AVAILABLE";
			}
		}
		catch (Exception) { }

		return "NOT AVAILABLE";
	}


	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
	void IIAPHandler.RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			if (OnRestoreFailure != null) OnRestoreFailure(this, null);
			// Stops here, so no restore is attempted; only the failure event has been raised.
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) =>
			{               
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				// The callback only sets a flag. Update raises the matching event on a later
				// frame, from the main thread.
				if(result)
				{
					fireRestoreIsSuccessful = true;
				}
				else
				{
					fireRestoreIsFailure = true;
				}
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on a supported platform, so notify user through event.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			// Every platform other than iPhone and macOS players ends here, including ones that
			// restore purchases automatically.
			if (OnRestoreFailure != null) OnRestoreFailure(this, null);
		}
	}

	#endregion

	/// <summary>
	/// Polls the flags every frame. If both are set in the same frame, success is raised before
	/// failure.
	/// </summary>
	void Update()
	{
		// Activate the event in main thread
		if (fireRestoreIsSuccessful)
		{
			fireRestoreIsSuccessful = false;
			if (OnRestoreSuccessful != null) OnRestoreSuccessful(this, null);
		}

		if (fireRestoreIsFailure)
		{
			fireRestoreIsFailure = false;
			if (OnRestoreFailure != null) OnRestoreFailure(this, null);
		}
	}
}
