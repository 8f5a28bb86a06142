/*
 * Sells a repeatable upgrade that raises the maximum lives by one per purchase, up to 10. The
 * price is based on the current maximum, and the item counts as owned once the maximum reaches 10.
 */
using GameAnalyticsSDK;
using I2.Loc;
using UnityEngine;
[System.Serializable]
public class ProductMaxLife : GameProduct
{

    public override float Price
    {
        get
        {
            // Also writes the price field that Buy checks, so reading Price in SetPriceLabel keeps
            // the two in step; maxLives 3 gives 1500 and 9 gives 2700.
            return price = (DataManager.maxLives - 3) * 200 + 1500;
        }
    }

    public override string Introduction
    {
        get
        {
            if (DataManager.maxLives < 10)
            {
                // {0} is the current maximum and {1} the next one, for example 4 and 5.
                return ScriptLocalization.Get("IAPIntro/Max Life Increase").Replace("{0}", DataManager.maxLives + "").Replace("{1}", (DataManager.maxLives + 1) + "");
            }
            else
            {
                return ScriptLocalization.Get("IAPIntro/Max Life Max");
            }
        }
    }

    public override bool Bought
    {
        get
        {
            // Counts as owned only when the stored MaxLives value is 10 or more; the setter
            // changes only the cached field.
            bought = PlayerPrefs.GetInt("MaxLives", 0) < 10 ? false : true;
            return bought;
        }
        set
        {
            bought = value;
        }
    }

    public override void Buy()
    {
        // At 10 lives the call does nothing and shows no message.
        if (DataManager.maxLives < 10)
        {
            if (DataManager.totalCoins >= price)
            {
                Bought = true;

                DataManager.ReduceCoin(price);
                GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "coin", price, "ShoppingOther", "MaxLife+1");
                GameAnalytics.NewDesignEvent("Shopping:ShoppingOther_MaxLife+1");
                DataManager.IncreaseOneMaxLife();

                SoundManager.PlayBuySuccessfulSound();
                // Reads Price again after the increase, so the next purchase shows and charges the
                // higher price, for example 1500 and then 1700.
                SetPriceLabel();
            }
            else
            {
                SoundManager.PlayNotEnoughCoinsSound();
                Display.ShowLabel(ScriptLocalization.Get("NotEnough"), -450);
            }
        }


    }

    public override void SetPriceLabel()
    {
        if (DataManager.maxLives >= 10)
        {
            otherTextLabel.gameObject.SetActive(true);
            priceLabel.gameObject.SetActive(false);
            coinSprite.SetActive(false);
            otherTextLabel.text = ScriptLocalization.Get("Owned");
        }
        else
        {
            priceLabel.gameObject.SetActive(true);
            otherTextLabel.gameObject.SetActive(false);
            priceLabel.text = Price.ToString();
        }
    }
    public override void OnEnable()
    {
        base.OnEnable();

    }
}
