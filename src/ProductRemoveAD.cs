/*
 * Sells ad removal for coins. While enabled, it refreshes its price label every 0.1 seconds so
 * that changes to ownership show up.
 */
using GameAnalyticsSDK;
using System.Collections;
using I2.Loc;
using UnityEngine;
[System.Serializable]
public class ProductRemoveAD : GameProduct
{
    IEnumerator priceLabelLoop;

    public override void Buy()
    {
        // Uses the same checks as the base Buy, but on failure it only shows the message and plays
        // the sound, without opening the coin menu.
        if (DataManager.totalCoins >= price && !bought)
        {
            bought = true;
            DataManager.ReduceCoin(price);
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "coin", price, "ShoppingOther", "RemoveAD");
            GameAnalytics.NewDesignEvent("Shopping:ShoppingOther_RemoveAD");
            PlayerPrefs.SetInt("Bought" + name, 1);
            SoundManager.PlayBuySuccessfulSound();
            StoreManager.SelectProduct(this);

            SetPriceLabel();
            // Runs after the ownership flag is saved and the label is updated.
            AD.Instance.RemoveAD();
        }
        else
        {
            Display.ShowLabel(ScriptLocalization.Get("NotEnough"), -450);
            SoundManager.PlayNotEnoughCoinsSound();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // The enumerator is kept so OnDisable can stop this loop; each enable starts a new one.
        StartCoroutine(priceLabelLoop = UpdatePriceLabelSlow());

    }

    public void OnDisable()
    {
        StopCoroutine(priceLabelLoop);
    }

    IEnumerator UpdatePriceLabelSlow()
    {
        // OnDisable stops the loop; it also ends at its next check once the component is disabled.
        while (enabled)
        {
            SetPriceLabel();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
