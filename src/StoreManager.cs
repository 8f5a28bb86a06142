/*
 * Runs the store's 3D preview and purchase controls. Awake copies the Inspector arrays and UI
 * objects into static fields, seeds the indices from the saved choices in DataManager, and shows
 * them; every static method relies on Awake having run. SelectProduct updates the index for the
 * product's kind, rebuilds the preview, and either equips a bought item or shows the buy button
 * and price. ShowProduct creates only the category that matches state and strips gameplay
 * components from the copy with MakeClean.
 */
using UnityEngine;
using I2.Loc;

/// <summary>
/// Decides which category ShowProduct creates: Effect and Model products use Soccer, Glove uses
/// Gloves, Player uses Players.
/// </summary>
public enum StoreState {Soccer, Gloves, Players};

public class StoreManager : MonoBehaviour
{
    public GameObject buyButton;
    public GameObject priceLabel;
    public UILabel introduction;

    //3D预览
    public GameObject[] soccers;
    public GameObject[] effects;
    public GameObject[] gloves;
    public GameObject[] players;

    /// <summary>
    /// Static copies of the Inspector fields so that static callers can reach them; they are null
    /// until Awake runs.
    /// </summary>
    private static GameObject[] Soccers = null;
    private static GameObject[] Effects = null;
    private static GameObject[] Gloves = null;
    private static GameObject[] Players = null;
    private static GameObject Buybutton;
    private static GameObject PriceLabel;
    private static UILabel Introduction;

    /// <summary>
    /// Indices into the prefab arrays. -1 means no model, gloves or player, and an effect index of
    /// 0 means no effect. oldModelIndex keeps the last real model.
    /// </summary>
    private static GameProduct selectedProduct;
    private static int currentModelIndex;
    private static int oldModelIndex;
    private static int currentEffectIndex;
    private static int currentGlovesIndex;
    private static int currentPlayersIndex;
    private static GameObject currentSoccer;
    private static GameObject currentEffect;
    private static GameObject currentGloves;
    private static GameObject currentPlayers;

    public static GameProduct SelectedProduct
    {
        get { return selectedProduct; }
    }

    public static StoreState state;

    void Awake()
    {
        // Set before ShowProduct, which reads it to choose what to create.
        state = StoreState.Soccer;

        Soccers = soccers;
        Effects = effects;
        Gloves = gloves;
        Players = players;
        Buybutton = buyButton;
        PriceLabel = priceLabel;
        Introduction = introduction;

        // The saved enums are used directly as array indices, so enum order must match prefab
        // array order.
        currentEffectIndex = (int)DataManager.effect;
        currentModelIndex = (int)DataManager.model;
        oldModelIndex = currentModelIndex;
        currentGlovesIndex = (int)DataManager.gloves;
        currentPlayersIndex = (int)DataManager.player;

        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex);
        HideBuyButton();
    }

    void Start()
    {
        HideBuyButton();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Game");
        }
    }

    /// <summary>
    /// Passes reloadModel false, so only the introduction text and price update; the preview
    /// objects stay as they are.
    /// </summary>
    public static void Refresh()
    {
        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex, false);
    }

    public static void SelectProduct(GameProduct product)
    {
        selectedProduct = product;

		switch (product.kind)
        {
            case ProductKind.Effect:
                // After an Other product set the model to -1, choosing an effect brings back the
                // remembered model.
                if (currentModelIndex == -1) currentModelIndex = oldModelIndex;
                currentEffectIndex = product.kindIndex;
                state = StoreState.Soccer;
                break;
            case ProductKind.Model:
                currentModelIndex = product.kindIndex;
                state = StoreState.Soccer;
                break;
            case ProductKind.Glove:
                currentGlovesIndex = product.kindIndex;
                state = StoreState.Gloves;
                break;
            case ProductKind.Player:
                currentPlayersIndex = product.kindIndex;
                state = StoreState.Players;
                break;
            // Clears every preview index; state is left unchanged.
            case ProductKind.Other:
                currentEffectIndex = 0;
                if (currentModelIndex != -1) oldModelIndex = currentModelIndex;
                currentModelIndex = -1;
                currentGlovesIndex = -1;
                currentPlayersIndex = -1;
                break;
        }

        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex);

        // A bought product is equipped as soon as it is selected; Stadium and Other products save
        // nothing here.
        if (product.Bought)
        {
            switch (product.kind)
            {
                case ProductKind.Effect:
                    // The casts mirror Awake, which reads these enums back as indices.
                    DataManager.SetBallEffect((BallEffect)currentEffectIndex);
                    break;
                case ProductKind.Model:
                    DataManager.SetBallModel((BallModel)currentModelIndex);
                    break;
                case ProductKind.Glove:
                    DataManager.SetGloves((Gloves)currentGlovesIndex);
                    break;
                case ProductKind.Player:
                    DataManager.SetPlayers((Players)currentPlayersIndex);
                    break;
                case ProductKind.Stadium:
                    break;
            }

            HideBuyButton();
        }
        else
        {
            ShowBuyButton();
        }
    }

    private static void ShowBuyButton()
    {
        Buybutton.SetActive(true);
        PriceLabel.SetActive(true);
    }

    private static void HideBuyButton()
    {
        Buybutton.SetActive(false);
        PriceLabel.SetActive(false);
    }

    /// <summary>
    /// Refresh Gameobjects in Store, such as Soccer, Gloves, ect.
    /// </summary>
    /// <param name="modelIndex">model index</param>
    /// <param name="effectIndex"> effect index</param>
    /// <param name="reloadModel"> whether relaod model </param>
    public static void ShowProduct(int modelIndex, int effectIndex, int glovesIndex, int playerIndex, bool reloadModel = true)
    {
        // Destroys all four previews before creating the one for the current state, so only one
        // category is on screen.
        if (reloadModel)
        {
			if(currentSoccer) Destroy(currentSoccer);
			if(currentEffect) Destroy(currentEffect);
			if(currentGloves) Destroy(currentGloves);
			if(currentPlayers) Destroy(currentPlayers);
            switch (state)
            {
                case StoreState.Soccer:
                    if (modelIndex >= 0)
                    {
                        currentSoccer = Instantiate(Soccers[modelIndex], new Vector3(0f, 0f, 0f), Quaternion.identity);
                        MakeClean(currentSoccer);
                    }
                    // Index 0 stands for no effect, so nothing is created for it.
                    if (effectIndex != 0)
                    {
                        currentEffect = Instantiate(Effects[effectIndex], new Vector3(0f, 0f, 0f), Quaternion.identity);
                        MakeClean(currentEffect);
                    }
                    break;
                case StoreState.Gloves:
                    // The guard checks the static index while the lookup uses glovesIndex; every
                    // call here passes the static values, so the two agree.
                    if (currentGlovesIndex >= 0)
                    {
                        currentGloves = Instantiate(Gloves[glovesIndex], new Vector3(0f, 0f, 0f), Quaternion.identity);
                        MakeClean(currentGloves);
                    }
                    break;
                case StoreState.Players:
                    if (currentPlayersIndex >= 0)
                    {
                        currentPlayers = Instantiate(Players[playerIndex], new Vector3(0f, 0f, 0f), Quaternion.identity);
                        MakeClean(currentPlayers);
                        // The player preview is lowered to y = -0.2 and scaled to 0.4. Its
                        // box-collider child is recentred and the renderer on its sphere-collider
                        // child is hidden.
                        currentPlayers.transform.position = new Vector3(0f, -0.2f, 0f);
                        currentPlayers.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        currentPlayers.GetComponentInChildren<BoxCollider>().transform.localPosition = new Vector3(0, 0, 0);
                        currentPlayers.GetComponentInChildren<SphereCollider>().GetComponent<Renderer>().enabled = false;
                    }
                    break;
            }

        }

        // Skipped until SelectProduct has stored a product.
        if (selectedProduct)
        {
            if (selectedProduct.introductionIsTerm)
            {
                // A term introduction is looked up under the IAPIntro/ prefix; otherwise the
                // stored text is shown as is.
                Introduction.text = ScriptLocalization.Get("IAPIntro/" + selectedProduct.Introduction);
            }
            else
            {
                Introduction.text = selectedProduct.Introduction;
            }
            PriceDisplay.SetPrice(selectedProduct);
        }

    }

    /// <summary>
    /// Turns a prefab copy into a still display piece. It removes the fade, auto-destroy, ball,
    /// glove-rotation and animation components, so the copy no longer runs gameplay or animation
    /// logic.
    /// </summary>
    private static void MakeClean(GameObject obj)
    {
        AutoDestroy[] dests = obj.GetComponentsInChildren<AutoDestroy>();
        FadeInOutParticle[] fps = obj.GetComponentsInChildren<FadeInOutParticle>();
        FadeInOut[] fios = obj.GetComponentsInChildren<FadeInOut>();
        Rigidbody[] rgs = obj.GetComponentsInChildren<Rigidbody>();
        Soccer[] socs = obj.GetComponentsInChildren<Soccer>();
        GlovesRotate[] glos = obj.GetComponentsInChildren<GlovesRotate>();
        Animation[] anims = obj.GetComponentsInChildren<Animation>();
        Animator[] animtors = obj.GetComponentsInChildren<Animator>();
        foreach (var fio in fios)
        {
            Destroy(fio);
        }

        foreach (var fp in fps)
        {
            Destroy(fp);
        }

        foreach (var dest in dests)
        {
            Destroy(dest);
        }

        // Kinematic rigidbodies keep the preview from falling under gravity.
        foreach (var rg in rgs)
        {
            rg.isKinematic = true;
        }

        foreach (var soc in socs)
        {
            Destroy(soc);
        }

        foreach (var glo in glos)
        {
            Destroy(glo);
        }

        foreach (var anim in anims)
        {
            Destroy(anim);
        }

        foreach (var ani in animtors)
        {
            Destroy(ani);
        }
    }
}
