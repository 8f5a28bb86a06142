/*
 * Connects the game to an in-app purchase handler found in the scene and grants rewards when that
 * handler reports a successful purchase. Awake keeps one persistent instance and takes Handler
 * from an IAPHandlerMB, and OnEnable and OnDisable then attach and detach the four result events.
 * Purchase and RestorePurchases show the processing panel and set two mode flags before they call
 * the handler. Every result callback hides the panel. OnPurchaseSuccessful reads the flags to tell
 * a purchase or a restore the player asked for from one that arrives unasked. Rewards are coins
 * added through DataManager, PlayerPrefs flags and ad removal.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDataEditor;
using GameAnalyticsSDK;
using BundleFramework.IAP;

public class IAPManager : MonoBehaviour
{
    /// <summary>
    /// Lazily filled by Instance with the first IAPManager found in the loaded scenes; stays null
    /// if none exists.
    /// </summary>
    private static IAPManager instance_ = null;

    public IIAPHandler Handler { get; set; }

    /// <summary>
    /// True unless the latest request came from Purchase; Awake starts it true, so success events
    /// that arrive before any Purchase call count as restores.
    /// </summary>
    public bool IsRestoringPurchaseMode { get; set; }

    /// <summary>
    /// Set only by RestorePurchases; together with IsRestoringPurchaseMode it separates a restore
    /// the player asked for from an automatic one.
    /// </summary>
    public bool IsRestoreBtnClicked { get; set; }
    
    public static IAPManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = FindObjectOfType(typeof(IAPManager)) as IAPManager;
            }
			return instance_;
        }
    }

    private void Awake()
	{
        if (Instance != this)
		{
            Destroy(this.gameObject);
        }
		else
		{
            DontDestroyOnLoad(gameObject);
        }

        // The handler lives on a separate MonoBehaviour; if none is in the scene Handler stays
        // null and OnEnable subscribes nothing.
        IAPHandlerMB iapHandler = GameObject.FindObjectOfType<IAPHandlerMB>();
        if (iapHandler != null)
        {
            Handler = iapHandler.Handler;
        }
        else
        {
            Debug.LogError("IAP implementation not found. IAP won't work. To fix: Provide an implementation in your scene.");
        }

        IsRestoringPurchaseMode = true;
        IsRestoreBtnClicked = false;
    }

    private void OnEnable()
    {
        // Awake runs before OnEnable, so on the first enable Handler has already been taken from
        // the scene here.
        if (Handler != null) 
        {
            Handler.OnPurchaseSuccessful += OnPurchaseSuccessful;
            Handler.OnPurchaseFailure += OnPurchaseFailure;
            Handler.OnRestoreSuccessful += OnRestoreSuccessful;
            Handler.OnRestoreFailure += OnRestoreFailure;
        }
    }

    /// <summary>
    /// Restore results only close the processing panel; no reward is granted in either restore
    /// callback.
    /// </summary>
    private void OnRestoreSuccessful(object sender, System.EventArgs e)
    {
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.DisablePanel();
        }
    }

    private void OnRestoreFailure(object sender, System.EventArgs e)
    {
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.DisablePanel();
        }
    }

    private void OnDisable()
    {
        if (Handler != null) 
        {
            Handler.OnPurchaseSuccessful -= OnPurchaseSuccessful;
            Handler.OnPurchaseFailure -= OnPurchaseFailure;
            Handler.OnRestoreSuccessful -= OnRestoreSuccessful;
            Handler.OnRestoreFailure -= OnRestoreFailure;
        }
    }

    public void RestorePurchases()
    {
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.EnablePanel();
        }
        // Both flags are set before the handler call so that any success events it raises see
        // restore mode with the button pressed and are rewarded.
        IsRestoringPurchaseMode = true;
        IsRestoreBtnClicked = true;
        Handler.RestorePurchases();
    }

    /// <summary>
    /// Starts the purchase of the given store item
    /// </summary>
    public void Purchase(Enums.InAppPurchasesID itemID)
    {
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.EnablePanel();
        }

        // Clearing restore mode before the handler call makes OnPurchaseSuccessful grant rewards
        // and lets the starter pack return to the main menu.
        IsRestoringPurchaseMode = false;
        Handler.PurchaseStoreItem(itemID);
    }

    private void OnPurchaseSuccessful(object sender, PurchaseSuccessfulEventArgs e)
    {
        // Example: right after startup the flags are true and false, so success events are
        // ignored; after RestorePurchases both are true and the reward runs; after Purchase the
        // first is false and the reward runs.
        if (IsRestoringPurchaseMode && !IsRestoreBtnClicked)
        {
            Debug.Log("Auto restore detected! Skipping!");
            return;
        }
        Debug.Log("Purchase SUCCESSFUL, store item ID: " + e.StoreItemID);
        // Reward player here...
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.DisablePanel();
        }
        
        int createdCoins = 0;

        switch (IAPUtil.GetID(e.StoreItemID)) {
            case Enums.InAppPurchasesID.buygold_099:
                createdCoins = 10000;
                GameAnalytics.NewBusinessEvent("USD", 70, "Coin", "Buy10000", "IAPStore");
                GameAnalytics.NewDesignEvent("USD:70Coin");
                break;
            case Enums.InAppPurchasesID.buygoldnoads_299:
                GameAnalytics.NewBusinessEvent("USD", 140, "Coin", "Buy40000", "IAPStore");
                GameAnalytics.NewDesignEvent("USD:140Coin");
                createdCoins = 40000;
                AD.Instance.RemoveAD();
                break;
            case Enums.InAppPurchasesID.buygoldnoads_499:
                GameAnalytics.NewBusinessEvent("USD", 350, "Coin", "Buy100000", "IAPStore");
                GameAnalytics.NewDesignEvent("USD:350Coin");
                createdCoins = 100000;
                AD.Instance.RemoveAD();
                break;
            // Coins and the business event are given only if the BoughtStarterPack key is missing,
            // so a repeated grant unlocks the items again without adding coins twice.
            case Enums.InAppPurchasesID.starterpack_199:
                if (!PlayerPrefs.HasKey("BoughtStarterPack")) {
                    GameAnalytics.NewBusinessEvent("USD", 70, "StarterPack", "BuyStarterPack", "IAPStore");
                    createdCoins = 10000;
                }
                PlayerPrefs.SetInt("BoughtSoccer06", 1);
                PlayerPrefs.SetInt("BoughtBomb01", 1);
                PlayerPrefs.SetInt("BoughtFire01", 1);
                PlayerPrefs.SetInt("BoughtEffect06", 1);
                PlayerPrefs.SetInt("BoughtColor Gloves", 1);
                PlayerPrefs.SetInt("BoughtPlayer03", 1);
                AD.Instance.RemoveAD();
                PlayerPrefs.SetInt("BoughtStarterPack", 1);

                // Returns to the main menu only for a direct purchase, not during a restore.
                if (!IsRestoringPurchaseMode)
                {
                    MenuManager.EnterMenuState(MenuState.MainMenu);
                }
                break;
            case Enums.InAppPurchasesID.doublereward_299:
                if (!PlayerPrefs.HasKey("permadouble")) {
                    GameAnalytics.NewBusinessEvent("USD", 210, "DoubleReward", "BuyDoubleReward", "IAPStore");
                }
                PlayerPrefs.SetInt("permadouble", 1);
                createdCoins = 0;
                AD.Instance.RemoveAD();
                break;
            // Unknown IDs leave createdCoins at 0 but still run the shared tail below.
            default:
                break;
        }

        // Runs for every success that was not skipped, so zero-coin items such as double reward
        // still log a resource event with amount 0 and play the coin sound.
        DataManager.AddTotalCoins(createdCoins);
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coin", createdCoins, "IAP", createdCoins.ToString());
        SoundManager.PlayGetCoinsSound();

        Debug.Log("TODO: Might want to popup a dialog here");
    }

    /// <summary>
    /// A failed purchase only hides the panel and logs; no flags are changed.
    /// </summary>
    private void OnPurchaseFailure(object sender, System.EventArgs e)
    {
        if (ProcessingPurchase.Instance != null)
        {
            ProcessingPurchase.Instance.DisablePanel();
        }
        Debug.Log("Purchase FAILURE");
    }
}
