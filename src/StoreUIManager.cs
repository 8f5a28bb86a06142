/*
 * Switches the store between the ball tab (ball and effect panels) and the gloves tab (gloves and
 * player panels). It rewrites the life and coin labels every frame. Awake copies the Inspector
 * references into static fields so other scripts can call the static Show methods; those fields
 * are null until Awake runs.
 */
using UnityEngine;

public class StoreUIManager : MonoBehaviour
{
    public UISprite itemSoccerBG;
    public UISprite itemGlovesBG;
    public GameObject panelBall;
    public GameObject panelEffect;
    public GameObject panelGloves;
    public GameObject panelPlayer;

    public UILabel maxLife;
    public UILabel lives;
    public UILabel[] coins;
    public UILabel totalCoins;

    static UISprite _itemSoccerBG;
    static UISprite _itemGlovesBG;
    static GameObject _panelBall;
    static GameObject _panelEffect;
    static GameObject _panelGloves;
    static GameObject _panelPlayer;

    void Awake()
    {
        _itemSoccerBG = itemSoccerBG;
        _itemGlovesBG = itemGlovesBG;
        _panelBall = panelBall;
        _panelEffect = panelEffect;
        _panelGloves = panelGloves;
        _panelPlayer = panelPlayer;
    }

    void Update()
    {
        // Each label is optional; any left unassigned is skipped.
        if (maxLife)
        {
            // Fills the {0} placeholder of the localized text with the current maxLives.
            maxLife.text = I2.Loc.ScriptLocalization.Get("Max Life").Replace("{0}", DataManager.maxLives.ToString());
        }
        if (lives)
        {
            lives.text = "Lives: " + DataManager.lives;
        }
        foreach (var coin in coins)
        {
            if (coin)
            {
                coin.text = "Coins: " + DataManager.collectedCoins;
            }
        }
        if (totalCoins)
        {
            totalCoins.text = DataManager.totalCoins.ToString();
        }
    }

    /// <summary>
    /// First hides every panel and deselects both buttons, then highlights and opens this tab, and
    /// sets StoreManager.state before Refresh reads it.
    /// </summary>
    public static void ShowSoccerPanel()
    {
        HideAllPanel();
        SetAllBtnDeselected();
        _itemSoccerBG.spriteName = "Itemtype_Selected";
        _panelBall.SetActive(true);
        _panelEffect.SetActive(true);
        StoreManager.state = StoreState.Soccer;
        StoreManager.Refresh();
    }

    public static void ShowGlovesPanel()
    {
        HideAllPanel();
        SetAllBtnDeselected();
        _itemGlovesBG.spriteName = "Itemtype_Selected";
        _panelGloves.SetActive(true);
        _panelPlayer.SetActive(true);
        // The gloves tab sets the Gloves state even though it also shows the player panel;
        // SelectProduct changes it to Players when a player is picked.
        StoreManager.state = StoreState.Gloves;
        StoreManager.Refresh();
    }

    private static void HideAllPanel()
    {
        _panelBall.SetActive(false);
        _panelEffect.SetActive(false);
        _panelGloves.SetActive(false);
        _panelPlayer.SetActive(false);
    }

    /// <summary>
    /// These sprite names, like Itemtype_Selected, must exist in the atlas the two UISprites use.
    /// </summary>
    private static void SetAllBtnDeselected()
    {
        _itemSoccerBG.spriteName = "Itemtype_Deselected";
        _itemGlovesBG.spriteName = "Itemtype_Deselected";
    }
}
