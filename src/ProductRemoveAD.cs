using GameAnalyticsSDK;
using System.Collections;
using I2.Loc;
using UnityEngine;
[System.Serializable]
public class ProductRemoveAD : GameProduct
{

    public override void Buy()
    {
        // This skips the bought check in the base Buy, so the purchase can be made again.
        if (DataManager.totalCoins >= price)
        {
            bought = true;
            DataManager.ReduceCoin(price);
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "coin", price, "ShoppingOther", "RemoveAD");
            GameAnalytics.NewDesignEvent("Shopping:ShoppingOther_RemoveAD");
            PlayerPrefs.SetInt("Bought" + name, 1);
            SoundManager.PlayBuySuccessfulSound();
            StoreManager.SelectProduct(this);

            SetPriceLabel();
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
        // The label is refreshed every 0.1 s while enabled, because ownership can change outside
        // this component.
        StartCoroutine(UpdatePriceLabelSlow());

    }

    public void OnDisable()
    {
        StopCoroutine(UpdatePriceLabelSlow());
    }

    IEnumerator UpdatePriceLabelSlow()
    {
        // The loop stops when the component is disabled, so it does not rely on OnDisable.
        while (enabled)
        {
            SetPriceLabel();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
