/*
 * Represents a shop item whose ownership is stored in PlayerPrefs under "Bought" plus the item
 * name. Start and OnEnable sync the price or owned label from that flag. Buy spends coins, logs
 * analytics, saves the flag and selects the item in the store. Subclasses override Price, Bought,
 * Buy and SetPriceLabel to change these rules while reusing the label fields.
 */
using UnityEngine;
using I2.Loc;
using GameAnalyticsSDK;

public enum ProductKind {Model, Effect, Glove, Player, Stadium, Other};

[System.Serializable]
public class GameProduct : MonoBehaviour
{
    public string name;
    public float price;
    public string introduction;
    public bool introductionIsTerm = true;
    public ProductKind kind;
    public int kindIndex;
    public UILabel priceLabel;
    public GameObject coinSprite;

    public bool bought;

    [Header("Debug View")]
    public UILabel otherTextLabel;


    public virtual float Price { get { return price; } }
    public virtual string Introduction { get { return introduction; } set { introduction = value; } }
    /// <summary>
    /// The getter reloads the field from PlayerPrefs on every read, so a value set here lasts only
    /// until the next read; for name "Ball" the key is "BoughtBall".
    /// </summary>
    public virtual bool Bought
    {
        get
        {
            bought = PlayerPrefs.GetInt("Bought" + name, 0) == 0 ? false : true;
            return bought;
        }
        set
        {
            bought = value;
        }
    }
    public string Name { get { return name; } }
    public void Start()
    {
        if (DataManager.debugging)
        {
            bought = false;
            PlayerPrefs.SetInt("Bought" + name, 0);
        }

        // A price of -1 marks the item as owned from the start and saves that, after the debug
        // reset so the reset does not undo it.
        if (price == -1)
        {
            bought = true;
            PlayerPrefs.SetInt("Bought" + name, 1);
        }

        SetPriceLabel();

    }

    public virtual void OnEnable()
    {
        if (otherTextLabel == null)
        {
            // Falls back to the child carrying an OtherTextLabel component; the label must be
            // found before SetPriceLabel uses it.
            otherTextLabel = GetComponentInChildren<OtherTextLabel>().GetComponent<UILabel>();
        }
        SetPriceLabel();
    }
    public virtual void Buy()
    {
        // Checks the cached field, which the last Bought read in SetPriceLabel refreshed; an item
        // that is already owned also takes the else branch.
        if (DataManager.totalCoins >= price && !bought)
        {
            bought = true;
            DataManager.ReduceCoin(price);
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "coin", price, "Shopping" + kind, name);
            GameAnalytics.NewDesignEvent("Shopping:" + kind + "_" + name);
            PlayerPrefs.SetInt("Bought" + name, 1);
            SoundManager.PlayBuySuccessfulSound();
            StoreManager.SelectProduct(this);
            SetPriceLabel();

        }
        else
        {
            // Shows the message, turns off the camera tagged FGCamera and opens the coin menu.
            Display.ShowLabel(ScriptLocalization.Get("NotEnough"), -260);
            DisableFGCamera();
            MenuManager.EnterMenuState(MenuState.MoreCoinsMenu);
            SoundManager.PlayNotEnoughCoinsSound();
        }
    }

    void DisableFGCamera()
    {
        GameObject tmpCam = GameObject.FindGameObjectWithTag("FGCamera");
        if (tmpCam)
        {
            tmpCam.GetComponent<Camera>().enabled = false;
        }
    }

    public virtual void SetPriceLabel()
    {
        // Reading Bought also refreshes the cached field that Buy checks.
        if (Bought == true)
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

}
