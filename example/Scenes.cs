/*
 * Builds the three scenes in code. Register hands the engine one builder per scene name, and each
 * builder creates GameObjects, adds the game's scripts and fills their fields. The engine runs a
 * builder when its scene is loaded and holds back Awake and OnEnable until the builder returns, so
 * every field set here is in place before any script wakes. Common makes what both the Game and
 * Store scenes need and returns the UI root, under which each builder hangs its menus. Post and
 * Product make the repeated pieces of the pitch and the store.
 */
using System.Reflection;
using GameDataEditor.Enums;
using UnityEngine;
using BundleFramework.AD;
using static B;

// The scene builders. Creation order is Awake order: DataManager before StoreManager, AD before whatever
// asks AD.Instance in Awake, PriceDisplay before the product buttons (BtnNormalSoccer buys in its Awake).
// Buttons are named as their script; store products by product name (the free ball is BtnNormalSoccer),
// real-money packs BtnIAP_<pack id> in the Store (BtnIAP in the starter pack menu).
public static class Scenes
{
	/// <summary>
	/// These names must match the names scripts load by, such as the Logo's nextLevelName. Loading
	/// a name that is not registered only logs an error, and the current scene stays.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Logo", Logo);
		Engine.RegisterScene("Game", Game);
		Engine.RegisterScene("Store", Store);
	}

	static void Logo()
	{
		LogoManager lm = Add<LogoManager>("LogoManager");
		lm.myAudio = lm.gameObject.AddComponent<AudioSource>();
		lm.logoSound = AudioClip.Create("logo", 2f);
		// Must equal a name registered in Register.
		lm.nextLevelName = "Game";
	}

	// in both game scenes: DataManager, SoundManager, Display with its UI root, the purchase overlay
	static Transform Common()
	{
		// Runs before any Prefabs field is read, in both game scenes.
		Prefabs.Ensure();
		Add<DataManager>("DataManager");
		SoundManager sm = Add<SoundManager>("SoundManager");
		// GetFields returns only public fields, so each public AudioSource field of SoundManager
		// gets its own source named after the field. A new public AudioSource field is filled with
		// no change here; a private one is not filled.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(AudioSource)) f.SetValue(sm, Sound(sm.gameObject, f.Name, 1f));

		Transform ui = Obj("UI Root").transform;
		Display d = Add<Display>("Display");
		// Display copies this and each prefab below into statics in its Awake. The engine sends
		// that Awake only after the builder returns, so all of them are set by then.
		d.uiRoot = ui;
		d.sloganPrefab = Prefabs.Slogan; d.addCoinsPrefab = Prefabs.AddCoins; d.comboPrefab = Prefabs.Combo;
		d.labelPrefab = Prefabs.Notice; d.bananaPrefab = Prefabs.Banana; d.thunderPrefab = Prefabs.Thunder;
		d.cornerballPrefab = Prefabs.Cornerball; d.threeBallPrefab = Prefabs.ThreeBall; d.realFakePrefab = Prefabs.RealFake;
		d.readyPrefab = Prefabs.Ready; d.goPrefab = Prefabs.Go; d.levelUpPrefab = Prefabs.LevelUp;
		d.moneyUnlockPrefab = Prefabs.MoneyUnlock; d.unlockPrefab = Prefabs.Unlock;

		ProcessingPurchase pp = Add<ProcessingPurchase>("ProcessingPurchase", ui);
		pp.panel = Obj("ProcessingPanel", pp.transform);
		Label("LabelProcessing", pp.panel.transform, "Processing purchase...");
		pp.panel.AddComponent<testProcessingPurchase>();   // opens the overlay when it is first shown, as in the editor test
		// The panel is hidden before the builder returns, so its scripts get Awake and OnEnable
		// only when something activates it.
		pp.panel.SetActive(false);
		return ui;
	}

	static void Game()
	{
		// These are made before Common, so Initialize and GameSettings wake before DataManager and
		// the rest.
		Add<Initialize>("Initialize");
		Add<GameSettings>("GameSettings");
		Transform ui = Common();
		LevelManager lv = Add<LevelManager>("LevelManager");

		// ads and purchases: made here, kept across scene loads (later copies remove themselves)
		GameObject ad = Obj("AD");
		ad.AddComponent<AD>();
		ad.AddComponent<UnityAdImpl>();
		ad.AddComponent<UnityAdsBannerHandler>();
		ad.AddComponent<InterestialAdHandlerMB>();
		ad.AddComponent<RewardVideoAdHandlerMB>();
		GameObject iap = Obj("IAPManager");
		iap.AddComponent<IAPManager>();
		iap.AddComponent<UnityIAPImpl>();
		Add<SampleAdManager>("SampleAdManager");
		Add<Sharing>("Sharing").gameObject.AddComponent<MailShareHandler>();
		Add<Notification>("Notification");
		// Forced to true whatever Application.platform reports.
		Add<PlatformControl>("PlatformControl").Android = true;
		Add<CheatMaster>("CheatMaster");
		Add<ShowFPS>("ShowFPS");
		Add<TouchManager>("TouchManager");

		// the pitch: camera 2.8 in front of the goal line, goal, posts, out zone, gloves
		Obj("Main Camera", new Vector3(0, 1.3f, -2.8f), null, "MainCamera").AddComponent<Camera>();
		BoxCollider goal = Obj("Goal", new Vector3(0, 1.2f, 0.3f), null, "Goal").AddComponent<BoxCollider>();
		goal.isTrigger = true;
		// Centred at y 1.2 with a height of 2.4, the trigger spans y 0 to 2.4, x -0.5 to 0.5 and z
		// 0.25 to 0.35.
		goal.size = new Vector3(1, 2.4f, 0.1f);
		AutoAdjust aa = goal.gameObject.AddComponent<AutoAdjust>();
		aa.goalCollider = goal;
		// The left and right posts stand 4 apart at x -2 and x 2, at the goal's height of 1.2; the
		// top post is at y 2.5.
		aa.goalpostL = Post("GoalpostL", new Vector3(-2f, 1.2f, 0));
		aa.goalpostR = Post("GoalpostR", new Vector3(2f, 1.2f, 0));
		aa.goalPostT = Post("GoalpostT", new Vector3(0, 2.5f, 0));
		// The out zone sits 2.7 behind the goal trigger along z (3 against 0.3).
		Obj("Out", new Vector3(0, 1.2f, 3f), null, "Out").AddComponent<BoxCollider>().isTrigger = true;

		GameObject gloves = Obj("Gloves", new Vector3(0, 1.2f, 0), null, "Gloves");
		gloves.AddComponent<BoxCollider>();
		gloves.AddComponent<Renderer>();
		gloves.AddComponent<GlovesMove>();
		gloves.AddComponent<GlovesRotate>();
		gloves.AddComponent<GlovesHit>().hitEffect = Prefabs.HitEffect;
		// A child of the gloves, so this trigger follows them.
		Obj("GoalHolder", gloves.transform, "GoalHolder").AddComponent<SphereCollider>().isTrigger = true;
		// The shadow is a root object of its own, so it does not inherit the gloves' movement or
		// rotation.
		GameObject shadow = Obj("GloveShadow");
		shadow.AddComponent<Renderer>();
		shadow.AddComponent<GloveShadow>();
		shadow.AddComponent<GloveShadowConstrain>();

		// kickers: PlayingState enables the one of the chosen mode
		Transform spawn = Obj("SpawnPoint", new Vector3(0, 0, 11f)).transform;
		SoccerManagerArcade sa = Add<SoccerManagerArcade>("SoccerManagerArcade");
		sa.spawnPoint = spawn; sa.soccers = Prefabs.Balls; sa.effects = Prefabs.Effects; sa.players = Prefabs.Players;
		// Only the arcade manager gets soccerLife; the endless one gets the same fields without
		// it.
		sa.soccerLife = Prefabs.BallLife; sa.soccerShoe = Prefabs.BallShoe; sa.soccerStatic = Prefabs.BallStatic; sa.target = Prefabs.HintPoint;
		// The engine still sends Awake to a disabled script on an active object, but OnEnable and
		// Start wait until the script is enabled.
		sa.enabled = false;
		SoccerManagerEndless se = Add<SoccerManagerEndless>("SoccerManagerEndless");
		se.spawnPoint = spawn; se.soccers = Prefabs.Balls; se.effects = Prefabs.Effects; se.players = Prefabs.Players;
		se.soccerShoe = Prefabs.BallShoe; se.soccerStatic = Prefabs.BallStatic; se.target = Prefabs.HintPoint;
		se.enabled = false;

		GameObject gm = Obj("GameManager");
		gm.AddComponent<GameManager>();
		// All game states share the GameManager object, and their Awake runs in the order they are
		// added here.
		PlayingState ps = gm.AddComponent<PlayingState>();
		ps.mySoccerManagerArcade = sa;
		ps.mySoccerManagerEndless = se;
		gm.AddComponent<PauseState>();
		gm.AddComponent<NotStartState>();
		gm.AddComponent<OverState>();
		gm.AddComponent<PlayAnimationState>();

		// the quit dialog answers with GetButtonClick("Yes") to the ExitGame object
		ExitGame ex = Add<ExitGame>("ExitGame");
		ex.quitcanvas = Obj("QuitDialog", ui);
		Label("LabelQuit", ex.quitcanvas.transform, "Quit the game?");
		ex.quitcanvas.SetActive(false);

		// menus
		MenuManager mm = Add<MenuManager>("MenuManager");
		// Besides lives and coins, it gets totalCoins from the main menu; each field is set below
		// once its menu exists.
		StoreUIManager labels = Add<StoreUIManager>("UIManager");   // the HUD's lives and coins labels
		// The assignment inside the parentheses stores the menu in MenuManager and puts its
		// transform in p. The next lines add children to p, which is reused for each menu.
		Transform p = (mm.mainMenu = Panel("MainMenu", ui)).transform;
		p.gameObject.AddComponent<ShowBanner>();
		Btn<BtnArcade>(p); Btn<BtnEndless>(p); Btn<BtnStore>(p);
		// Kept so its languageSelect can be set once the language menu exists.
		BtnSetting setting = Btn<BtnSetting>(p);
		Btn<BtnShowFreeCoins>(p); Btn<BtnShowStarterPack>(p); Btn<BtnHideAdmob>(p);
		Btn<BtnMoreGame>(p); Btn<BtnZombieHell>(p); Btn<BtnGooglePlay>(p); Btn<BtnAppStore>(p); Btn<BtnXiaomi>(p);
		Label("LabelVersion", p).gameObject.AddComponent<VersionDisplay>();
		labels.totalCoins = Label("LabelTotalCoins", p);
		// Held until the playing menu is built, then joined with the bar's label in
		// LevelManager.levelLabel so both show the level.
		UILabel level = Label("LabelLevel", p);

		mm.settingsMenu = Panel("SettingsMenu", ui);
		// the settings panel BtnSetting opens: language and sound by messages to it (SelectEnglish, ToggleSound, Close...)
		mm.languageMenu = Panel("LanguageModeMenu", ui);
		setting.languageSelect = mm.languageMenu.gameObject.AddComponent<LanguageSelect>();
		Btn<BtnShare>(mm.languageMenu.transform);

		p = (mm.playingMenu = Panel("GamePlayingMenu", ui)).transform;
		Btn<BtnPause>(p);
		UILabel life = Label("LabelLife", p);
		life.gameObject.AddComponent<LabelLife>();
		GameObject bar = Obj("LevelBar", p);
		bar.AddComponent<LevelBar>();
		// The life label is shared: PlayingState keeps its GameObject, and the HUD labels keep it
		// as lives.
		ps.lifeLabel = life.gameObject;
		ps.levelBar = bar;
		lv.levelLabel = new UILabel[] { level, Label("LabelBarLevel", bar.transform) };
		lv.levelLabelEXP = Label("LabelEXP", bar.transform);
		// The bar object carries both LevelBar and the single UISlider of levelProgressBar.
		lv.levelProgressBar = new UISlider[] { bar.AddComponent<UISlider>() };
		labels.lives = life;

		p = (mm.pauseMenu = Panel("PauseMenu", ui)).transform;
		Btn<BtnResume>(p); Btn<BtnRestart>(p); Btn<BtnMainMenu>(p);

		p = (mm.doubleRewardMenu = Panel("DoubleRewardMenu", ui)).transform;
		GameObject countdown = Obj("ProgressBar", p);
		countdown.AddComponent<UIProgressBar>();
		countdown.AddComponent<ProgressBarCountdown>().countDownTime = 3f;
		Btn<BtnDoubleReward>(p);

		p = (mm.gameOverMenu = Panel("GameOverMenu", ui)).transform;
		// These are new buttons with the same scripts as in the pause menu, each a separate object
		// under its own panel.
		Btn<BtnRestart>(p); Btn<BtnMainMenu>(p);
		labels.coins = new UILabel[] { Label("LabelRoundCoins", p) };

		p = (mm.freeCoinsMenu = Panel("FreeCoinsMenu", ui)).transform;
		Btn<BtnRewardVideo>(p);
		BtnFreeReward free = Btn<BtnFreeReward>(p);
		// Both labels are children of the free reward button, not of the menu.
		free.freeclicktimer = Label("LabelFreeTimer", free.transform);
		free.freeclickclaimtext = Label("LabelFreeClaim", free.transform, "Claim +50");
		Btn<BtnFacebookLike>(p); Btn<BtnTwitter>(p); Btn<BtnFreeCoinsBack>(p);

		p = (mm.starterPackMenu = Panel("StarterPackMenu", ui)).transform;
		p.gameObject.AddComponent<StarterPackManager>();
		UILabel timer = Label("LabelLimitedTime", p);
		timer.gameObject.AddComponent<FakeTimer>().timertext = timer;
		// The price label and the buy button below use the same starterpack_199 id, so they must
		// change together.
		Set(Label("LabelStarterPackPrice", p).gameObject.AddComponent<LocalizePriceStarterPack>(), "itemID", InAppPurchasesID.starterpack_199);
		BtnIAP pack = Btn<BtnIAP>(p);
		pack.itemID = InAppPurchasesID.starterpack_199;
		pack.gameObject.AddComponent<DisableIfPurchased>().pref = "BoughtStarterPack";
		Btn<BtnHideStarterPack>(p);
	}

	static Transform Post(string name, Vector3 pos)
	{
		// All three posts share the Goalpost tag and are root objects, not children of the goal.
		GameObject go = Obj(name, pos, null, "Goalpost");
		go.AddComponent<BoxCollider>();
		return go.transform;
	}

	static void Store()
	{
		Transform ui = Common();
		Add<HideBanner>("HideBanner");
		// The foreground camera is handed to both BtnMoreCoins and BtnMoreCoinsBack further down.
		Camera fg = Obj("FGCamera", new Vector3(0, 0, -3f), null, "FGCamera").AddComponent<Camera>();
		StoreManager sm = Add<StoreManager>("StoreManager");
		sm.soccers = Prefabs.Balls; sm.effects = Prefabs.Effects; sm.gloves = Prefabs.Gloves; sm.players = Prefabs.Players;
		StoreUIManager su = Add<StoreUIManager>("StoreUIManager");
		MenuManager mm = Add<MenuManager>("MenuManager");

		Transform s = (mm.storeMenu = Panel("StoreMenu", ui)).transform;
		sm.buyButton = Btn<BtnBuy>(s).gameObject;
		// Made after BtnBuy and before any product button; its children are the coin icon and the
		// price label.
		PriceDisplay price = Add<PriceDisplay>("PriceDisplay", s);
		price.children = new GameObject[] { Obj("PriceCoin", price.transform), Label("LabelPrice", price.transform).gameObject };
		sm.priceLabel = price.gameObject;
		sm.introduction = Label("LabelIntroduction", s);
		su.itemSoccerBG = Btn<BtnItemSoccer>(s).gameObject.AddComponent<UISprite>();
		su.itemGlovesBG = Btn<BtnItemGloves>(s).gameObject.AddComponent<UISprite>();
		Btn<BtnBack>(s);
		Btn<BtnMoreCoins>(s).fgCamera = fg;
		su.totalCoins = Label("LabelTotalCoins", s);
		su.maxLife = Label("LabelMaxLife", s);
		su.lives = Label("LabelLives", s);
		// The store has no round coins label, so this is an empty array.
		su.coins = new UILabel[0];

		Transform tab = (su.panelBall = Obj("PanelBall", s)).transform;
		// The free ball has price 0 and index 0, and its object is named BtnNormalSoccer. Because
		// a button name is passed, it gets BtnNormalSoccer instead of BtnSelectProduct.
		Product<GameProduct>(tab, "Soccer01", 0, ProductKind.Model, 0, "BtnNormalSoccer").gameObject.AddComponent<BtnNormalSoccer>();
		// Paid balls start at index 1 and are named from BallModel, one per prefab in
		// Prefabs.Balls. The price is 200 per index, so ball 1 costs 200 and ball 4 costs 800.
		for (int i = 1; i < Prefabs.Balls.Length; i++) Product<GameProduct>(tab, ((BallModel)i).ToString(), 200 * i, ProductKind.Model, i);
		tab = (su.panelEffect = Obj("PanelEffect", s)).transform;
		// Effects also start at index 1, so effect 0 has no product; the price is 300 per index,
		// so effect 2 costs 600.
		for (int i = 1; i < Prefabs.Effects.Length; i++) Product<GameProduct>(tab, ((BallEffect)i).ToString(), 300 * i, ProductKind.Effect, i);
		tab = (su.panelGloves = Obj("PanelGloves", s)).transform;
		Product<GameProduct>(tab, "Gloves01", -1, ProductKind.Glove, 0);
		Product<GameProduct>(tab, "Color Gloves", 1000, ProductKind.Glove, 1);
		tab = (su.panelPlayer = Obj("PanelPlayer", s)).transform;
		Product<GameProduct>(tab, "Player01", -1, ProductKind.Player, 0);
		Product<GameProduct>(tab, "Player02", 1500, ProductKind.Player, 1);
		Product<GameProduct>(tab, "Player03", 2000, ProductKind.Player, 2);
		// MaxLife and RemoveAD sit directly under the store panel, outside the four tabs; only
		// MaxLife sets introductionIsTerm to false.
		Product<ProductMaxLife>(s, "MaxLife", 1500, ProductKind.Other, 0).introductionIsTerm = false;
		Product<ProductRemoveAD>(s, "RemoveAD", 5000, ProductKind.Other, 0);

		s = (mm.moreCoinsMenu = Panel("MoreCoinsMenu", ui)).transform;
		foreach (InAppPurchasesID id in new[] { InAppPurchasesID.buygold_099, InAppPurchasesID.buygoldnoads_299, InAppPurchasesID.buygoldnoads_499, InAppPurchasesID.doublereward_299 })
		{
			// An enum's ToString gives the member name, so buygold_099 yields a button
			// BtnIAP_buygold_099 and a price label Price_buygold_099.
			BtnIAP b = Btn<BtnIAP>(s, "BtnIAP_" + id);
			b.itemID = id;
			Set(Label("Price_" + id, b.transform).gameObject.AddComponent<LocalizePrice>(), "itemID", id);
		}
		Btn<BtnRestorePurchases>(s);
		Btn<BtnMoreCoinsBack>(s).fgCamera = fg;
		Btn<BtnFreeCoinInIAPStore>(s);
	}

	// a store item: the button (BtnSelectProduct unless another script is added), price, coin icon and "Owned" label
	static T Product<T>(Transform parent, string name, float price, ProductKind kind, int index, string button = null) where T : GameProduct
	{
		// The object takes the button name when one is given, else the product name.
		GameObject go = Obj(button ?? name, parent);
		go.AddComponent<UIButton>();
		T p = go.AddComponent<T>();
		p.name = name;
		p.price = price;
		// The introduction starts out as the product name.
		p.introduction = name;
		p.kind = kind;
		p.kindIndex = index;
		// The price, coin and Owned objects are children of the product's button, named after the
		// product, for example "Player02 Price".
		p.priceLabel = Label(name + " Price", go.transform);
		p.coinSprite = Obj(name + " Coin", go.transform);
		p.otherTextLabel = Label(name + " Owned", go.transform);
		p.otherTextLabel.gameObject.AddComponent<OtherTextLabel>();
		// Only products made without a button name get BtnSelectProduct; a caller that passes a
		// name adds its own script, as the free ball does.
		if (button == null) go.AddComponent<BtnSelectProduct>();
		return p;
	}
}
