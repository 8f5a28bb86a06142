using System.Reflection;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// One test a job (the start is in StartTests), each played through example/'s commands.
// Ball timing: the first ball appears 2.5 s after the mode button, the next one 4 s after the last (when it
// self-destroys), so "wait 3.5" then "wait 4" between hits always hits a ball about 1 s after it appeared.
public class JobTests : GameTest
{
	/// <summary>
	/// If no object has that name, the chained call throws instead of failing an assertion.
	/// </summary>
	string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	// the store approves a purchase: only a test can (the store stand-in answers unpaid)
	static void Approve(string id)
	{
		// WithID looks the product up in the controller built by the last Initialize, so the store
		// must already have initialised.
		IStoreListener store = Object.FindObjectOfType<UnityIAPImpl>();
		store.ProcessPurchase(new PurchaseEventArgs(UnityPurchasing.Controller.products.WithID(id)));
	}

	[Fact]
	public void ArcadeRoundScoresCatchAndBlockAndEndsWithTheLastLife()
	{
		StartGame();
		// The two stopped balls give 50 + 10 points and 2 coins, and the goal takes one life,
		// leaving 2.
		Run("click BtnArcade", "wait 3.5", "hit GoalHolder", "wait 4", "hit Gloves", "wait 4", "hit Goal");
		Assert.Equal(50 + 10, DataManager.score);
		Assert.Equal(2, DataManager.totalCoins);
		Assert.Equal(2, DataManager.lives);
		// Two more goals use up the last two lives, so the round ends and the double-reward offer
		// comes first.
		Run("wait 4", "hit Goal", "wait 4", "hit Goal");
		Assert.Equal(GameState.Over, GameManager.currentState);
		Assert.Equal(MenuState.DoubleRewardMenu, MenuManager.currentState);
	}

	[Fact]
	public void EndlessRoundCostsNoLifeAndLevelsUpThroughAnAdBackToPlay()
	{
		PlayerPrefs.SetInt("CurrentEXP", 19);   // one EXP short of level 1
		StartGame();
		Run("click BtnEndless", "wait 3.5", "hit Goal", "wait 4", "hit GoalHolder", "wait 7");
		// The goal cost no life and the life label stays hidden in endless mode.
		Assert.Equal(3, DataManager.lives);
		Assert.False(Active("LabelLife"));
		// The EXP earned this round carries the saved 19 past the 20 needed for level 1.
		Assert.Equal(1, LevelManager.CurrentLevel);
		Assert.True(Logged("__________Show Full AD__________"));
		Assert.Equal(GameState.Playing, GameManager.currentState);
	}

	[Fact]
	public void PauseResumeRestartAndBackToTheMenu()
	{
		StartGame();
		Run("click BtnArcade", "wait 3.5", "hit GoalHolder", "click BtnPause");
		Assert.Equal(GameState.Pause, GameManager.currentState);
		// A pause freezes scaled time, which is checked as a timeScale close to zero.
		Assert.True(Time.timeScale < 0.001f);
		Run("click BtnResume", "key Escape");   // Escape pauses only a running round
		Assert.Equal(MenuState.PauseMenu, MenuManager.currentState);
		Run("click BtnRestart");
		// Restart starts a fresh round, so the score earned by the earlier catch is back to 0.
		Assert.Equal((GameState.Playing, 0), (GameManager.currentState, DataManager.score));
		Run("click BtnPause", "click BtnMainMenu");
		// Leaving mid-round goes back to not started, and the menu shown is the starter pack offer
		// rather than the main menu.
		Assert.Equal((GameState.NotStart, MenuState.StarterPackMenu), (GameManager.currentState, MenuManager.currentState));
	}

	[Fact]
	public void GameOverDoubleRewardPaysTheRoundCoinsAgain()
	{
		StartGame();
		// One catch earns 1 coin, then three goals end the round.
		Run("click BtnArcade", "wait 3.5", "hit GoalHolder", "wait 4", "hit Goal", "wait 4", "hit Goal", "wait 4", "hit Goal");
		Run("click BtnDoubleReward", "wait 0.5");
		Assert.Equal(MenuState.GameOverMenu, MenuManager.currentState);
		// The double reward pays the round's coin again: 1 + 1 = 2.
		Assert.Equal(2, DataManager.totalCoins);
		Assert.Equal("Coins: 2", Label("LabelRoundCoins"));
	}

	[Fact]
	public void StoreBuysAndEquipsABallWithCoinsThenGoesBack()
	{
		StartGame();
		// Set after start and still counted: the ball costs 200, so 500 leaves 300.
		PlayerPrefs.SetInt("TotalCoins", 500);
		Run("click BtnStore", "click Soccer02", "click BtnBuy");
		Assert.Equal(300, DataManager.totalCoins);
		Assert.True(Active("Soccer02 Owned"));
		Run("click BtnBack");
		// Back leaves the store for the Game scene, where the saved model and the coin label show
		// the purchase.
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(BallModel.Soccer02, DataManager.model);   // equipped and saved
		Assert.Equal("300", Label("LabelTotalCoins"));
	}

	[Fact]
	public void CoinPackFailsUnpaidThenAnApprovedPurchasePays()
	{
		StartGame();
		Run("click BtnStore", "click BtnMoreCoins", "click BtnIAP_buygold_099");
		Assert.Equal("$0.99", Label("Price_buygold_099"));
		// The unpaid store answers at once with PaymentDeclined, so the failure is logged and the
		// processing panel is already hidden again.
		Assert.True(Logged("Purchase FAILURE"));
		Assert.False(Active("ProcessingPanel"));
		// Coins start at 0, so the approved pack brings the total to 10000, shown once the store
		// is left.
		Approve("buygold_099");
		Run("click BtnMoreCoinsBack");
		Assert.Equal("10000", Label("LabelTotalCoins"));
	}

	[Fact]
	public void StarterPackOfferCountsDownAndGoesOnceBought()
	{
		StartGame();
		Run("click BtnShowStarterPack", "wait 1", "click BtnIAP");
		// About a second after opening, the countdown reads somewhere from 01:59:50 to 01:59:59.
		Assert.StartsWith("Limited Time - 01:59:5", Label("LabelLimitedTime"));
		Approve("starterpack_199");
		// After the approval, the offer closes itself back to the main menu, and its button stays
		// hidden.
		Run("wait 1.1");
		Assert.Equal(MenuState.MainMenu, MenuManager.currentState);
		Assert.Equal(10000, DataManager.totalCoins);
		Assert.False(Active("BtnShowStarterPack"));
	}

	[Fact]
	public void FreeCoinsFromVideoFreeRewardAndSocialButtons()
	{
		StartGame();
		Run("click BtnShowFreeCoins", "click BtnRewardVideo", "wait 0.5", "click BtnFreeReward", "click BtnFacebookLike", "click BtnTwitter", "wait 1.1");
		// In click order: video 100, free reward 50, Facebook like 500, Twitter 500.
		Assert.Equal(100 + 50 + 500 + 500, DataManager.totalCoins);
		// A second free-reward click is refused, and Run's result names the button as disabled.
		Assert.Contains("disabled", Run("click BtnFreeReward"));
		Assert.False(Active("BtnFacebookLike") || Active("BtnTwitter"));
		Run("click BtnFreeCoinsBack");
		Assert.Equal(MenuState.MainMenu, MenuManager.currentState);
	}

	[Fact]
	public void BannerHidesOnRequestFullScreenAdOnPauseAndSampleAdManagerShows()
	{
		StartGame();
		Assert.True(Advertisement.Banner.isShowing);
		Run("click BtnHideAdmob", "click BtnArcade", "wait 3", "click BtnPause");
		// Hiding the banner holds for the rest of the session, while pausing still shows a
		// full-screen ad.
		Assert.False(Advertisement.Banner.isShowing);   // not even on pause
		Assert.True(Logged("__________Show Full AD__________"));
		SampleAdManager sample = Object.FindObjectOfType<SampleAdManager>();
		sample.ShowBanner();
		sample.ShowRewardVideo();
		// The wait lets the sample's video finish and log its result.
		Run("wait 0.1");
		Assert.True(Advertisement.Banner.isShowing);
		Assert.True(Logged("Video Ad shown SUCCESSFULLY"));
	}

	[Fact]
	public void SettingsChooseLanguageAndSoundKeptForTheNextStart()
	{
		StartGame();
		Run("click BtnSetting", "send LanguageModeMenu ToggleSound", "send LanguageModeMenu SelectChinese");
		Assert.False(Active("LanguageModeMenu"));
		// Rebooting from the same PlayerPrefs file makes the next StartGame check what was saved,
		// not what was held in memory. Volume 0 means sound was toggled off.
		Program.Boot(Engine.PlayerPrefsPath);
		StartGame();
		Assert.Equal("简体中文", Localization.language);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void ShareHandsTheLocalisedTextAndStoreLinkToTheHandler()
	{
		StartGame();
		Run("click BtnSetting", "click BtnShare");
		string mail = log.Find(l => l.StartsWith("OpenURL: mailto:"));
		// The mailto text is percent-encoded: %20 for spaces, %0A for the line break before the
		// link, %3A%2F%2F for "://".
		Assert.Contains("subject=Goalkeeper%20challenge&body=I%20am%20stopping", mail);
		Assert.Contains("%0Ahttps%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3D", mail);   // the store link on its own line
	}

	[Fact]
	public void LinksOpenTheirPagesAndAmazonBuildsDropTwo()
	{
		StartGame();
		Run("click BtnAppStore", "click BtnGooglePlay", "click BtnMoreGame", "click BtnXiaomi", "click BtnZombieHell");
		// Each of the five link buttons logs one http OpenURL.
		Assert.Equal(5, Count("OpenURL: http"));
		// Switched after start: the menus opened next hide the free-coins button in the coin store
		// and the ZombieHell button on the main screen.
		AD.adVersion = Version.Amazon;
		Run("click BtnStore", "click BtnMoreCoins", "wait 0.1");
		Assert.False(Active("BtnFreeCoinInIAPStore"));
		Run("click BtnMoreCoinsBack", "click BtnBack", "wait 0.1");
		Assert.False(Active("BtnZombieHell"));
	}

	[Theory]
	[InlineData(ShowResult.Finished)]
	[InlineData(ShowResult.Failed)]
	public void QuitDialogYesQuitsAfterTheVideoWithoutReward(ShowResult result)
	{
		StartGame();
		// With either video result, Yes quits and pays nothing, so coins stay at 0 even though
		// RewardVideo is set.
		Advertisement.NextResult = result;
		PlayerPrefs.SetInt("RewardVideo", 1);
		Run("key Escape");
		Assert.True(Active("QuitDialog"));
		// On the main menu, Escape opens the quit dialog and empties the menu state.
		Assert.Equal(MenuState.EmptyMenu, MenuManager.currentState);
		Run("send ExitGame GetButtonClick Yes", "wait 0.5");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, DataManager.totalCoins);
	}

	[Fact]
	public void CheatKeyAddsCoinsAndEXPAndTheFPSCounterCounts()
	{
		StartGame();
		// F9 adds 99 coins and 99 EXP, and 1.6 s gives ShowFPS more than a second of frames to
		// count.
		Run("key F9", "wait 1.6");
		Assert.Equal(99, DataManager.totalCoins);
		Assert.Equal((2, 29), (LevelManager.CurrentLevel, LevelManager.CurrentEXP));   // 99 EXP: 20 to level 1, 50 to level 2
		// what ShowFPS draws (the GUI stand-in keeps no text): frames a second at 60 frames a second
		object fps = typeof(ShowFPS).GetField("fps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Object.FindObjectOfType<ShowFPS>());
		Assert.InRange((int)fps, 58, 62);
	}

	[Fact]
	public void AnalyticsLogsPlayEventsAndProgressionGoesToTheWrapper()
	{
		StartGame();
		Run("click BtnArcade", "wait 3.5", "hit GoalHolder");
		Assert.True(Logged("GA: design GameStart"));
		Assert.True(Logged("GA: design Arcade:Start"));
		Assert.True(Logged("GA: resource Source 1 coin GamePlay:CatchNormalBall"));
		GA_Progression.NewEvent(GAProgressionStatus.Start, "Arcade", null);
		GA_Progression.NewEvent(GAProgressionStatus.Start, "Arcade", "Round1", null);
		GA_Progression.NewEvent(GAProgressionStatus.Start, "Arcade", "Round1", "Ball1", null);
		GA_Progression.NewEvent(GAProgressionStatus.Complete, "Arcade", 50, null);
		GA_Progression.NewEvent(GAProgressionStatus.Complete, "Arcade", "Round1", 60, null);
		GA_Progression.NewEvent(GAProgressionStatus.Fail, "Arcade", "Round1", "Ball1", 0, null);
		Assert.Equal(new[] { "GA: progression Start Arcade", "GA: progression Start Arcade:Round1", "GA: progression Start Arcade:Round1:Ball1",
			"GA: progression Complete Arcade score 50", "GA: progression Complete Arcade:Round1 score 60", "GA: progression Fail Arcade:Round1:Ball1 score 0" },
			log.FindAll(l => l.StartsWith("GA: progression")));
	}
}
