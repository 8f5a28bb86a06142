/*
 * Central ad controller that stays alive across scene loads. On Awake it takes the interstitial
 * and reward-video handlers from components on its own object and the banner handler from a
 * BannerAdHandlerMB in the scene. It then reads the persisted removal flags from PlayerPrefs,
 * shows the banner and starts loading both full-screen ad kinds. Handler events are wired in
 * OnEnable and unwired in OnDisable. Reward-video callbacks read PlayerPrefs flags to pick a coin
 * reward, and can quit the game when ExitGameAfterAD is set.
 */
using UnityEngine;
using System;
using GameAnalyticsSDK;
using BundleFramework.AD;

public enum Version {SelnetixGames = 0, Amazon = 1, SelnetixGamesChina = 2};

public class AD : MonoBehaviour
{
	public IInterestialAdHandler InterestialADHandler{ get; set; }
	public IRewardVideoAdHandler RewardVideoADHandler{ get; set; }
	public IBannerAdHandler BannerADHandler{ get; set; }

	private static GameObject btn;

	/// <summary>
	/// Minimum gap, in unscaled real seconds, between two full-screen ads.
	/// </summary>
	private static float intervalTime = 10f;
	/// <summary>
	/// Starts at -11 so the first check passes at once: at startup 0 - (-11) = 11, which is more
	/// than 10.
	/// </summary>
	private static float lastShowingTime = -intervalTime - 1f;

	/// <summary>
	/// Lazily finds the first AD in the scene and caches it in the static field, so the search only
	/// repeats once that object is gone.
	/// </summary>
	public static AD Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType <AD> ();
			}
			return instance_;
		}
	}
	
	private static AD instance_;

	public bool ExitGameAfterAD {
		get;
		set;
	}

	void Awake ()
	{
		// Any AD other than the cached instance removes its own object, so only one survives scene
		// loads.
		if (Instance != this) {
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}

		var initInterestialADHandler = GetComponent<IInterestialAdHandler>();
		if (initInterestialADHandler != null)
		{
			InterestialADHandler = initInterestialADHandler;
		}
		else
		{
			Debug.LogError("Interestial Ads implementation not found. Interestial Ads won't work. To fix: Provide an implementation in your scene.");
		}

		var initRewardVideoADHandler = GetComponent<IRewardVideoAdHandler>();
		if (initRewardVideoADHandler != null)
		{
			RewardVideoADHandler = initRewardVideoADHandler;
		}
		else
		{
			Debug.LogError("Reward Video Ads implementation not found. Reward Video Ads won't work. To fix: Provide an implementation in your scene.");
		}

		// The banner handler is searched for anywhere in the scene and taken from that component's
		// Handler, unlike the other two, which must sit on this object.
		var bannerAdHandlerMB = FindObjectOfType<BannerAdHandlerMB>();
		if (bannerAdHandlerMB != null)
		{
			BannerADHandler = bannerAdHandlerMB.Handler;
		}
		else
		{
			Debug.LogError("Banner Ads implementation not found. Banner Ads won't work. To fix: Provide an implementation in your scene.");
		}

		ExitGameAfterAD = false;
		
		// Stored as ints, where any non-zero value counts as true.
		removeAD = PlayerPrefs.GetInt ("RemoveAD", 0) == 0 ? false : true;
		hideAdmob = PlayerPrefs.GetInt ("HideAdmob", 0) == 0 ? false : true;
		
		//DEBUG	
		if (DataManager.debugging) {
			// In debug mode the stored removal flag is cleared for later launches, while removeAD
			// for this run keeps the value just read; hideAdmob is cleared at once.
			PlayerPrefs.SetInt ("RemoveAD", 0);
			hideAdmob = false;
		}
				
		// Runs after the flags are read, so a bought removal or a hidden banner suppresses it.
		ShowADBanner ();
		InterestialADHandler.FetchInterestialAds();
		RewardVideoADHandler.FetchVideoAds();
	}

	/// <summary>
	/// Unity calls OnEnable after Awake, so the handlers assigned there are already set when their
	/// events are subscribed here.
	/// </summary>
	void OnEnable() 
	{
		{
			var interestial = InterestialADHandler;
			if (interestial != null)
			{
				interestial.OnAdError += OnAdError;
				interestial.OnAdFetchedSuccessful += OnAdFetchedSuccessful;
				interestial.OnAdFinishSuccessful += OnAdFinishSuccessful;
			}
		}

		{
			var rewardVideo = RewardVideoADHandler;
			if (rewardVideo != null)
			{
				rewardVideo.OnVideoAdError += OnVideoAdError;
				rewardVideo.OnVideoAdFetchedSuccessful += OnVideoAdFetchedSuccessful;
				rewardVideo.OnVideoAdFinishSuccessful += OnVideoAdFinishSuccessful;
				rewardVideo.OnVideoAdHide += OnVideoAdHide;
			}
		}

		{
			var banner = BannerADHandler;
			if (banner != null)
			{
				banner.OnAdError += OnAdError;
			}
		}		
	}

	/// <summary>
	/// Mirrors OnEnable so no handler keeps calling into this object once it is disabled.
	/// </summary>
	void OnDisable()
	{
		{
			var interestial = InterestialADHandler;
			if (interestial != null)
			{
				interestial.OnAdError -= OnAdError;
				interestial.OnAdFetchedSuccessful -= OnAdFetchedSuccessful;
				interestial.OnAdFinishSuccessful -= OnAdFinishSuccessful;
			}
		}

		{
			var rewardVideo = RewardVideoADHandler;
			if (rewardVideo != null)
			{
				rewardVideo.OnVideoAdError -= OnVideoAdError;
				rewardVideo.OnVideoAdFetchedSuccessful -= OnVideoAdFetchedSuccessful;								
				rewardVideo.OnVideoAdFinishSuccessful -= OnVideoAdFinishSuccessful;
				rewardVideo.OnVideoAdHide -= OnVideoAdHide;							
			}
		}

		{
			var banner = BannerADHandler;
			if (banner != null)
			{
				banner.OnAdError -= OnAdError;
			}
		}		
	}

	/// <summary>
	/// Shared exit step of the video callbacks; it does nothing unless ExitGameAfterAD was set, as
	/// ExitGame.DoQuit does before showing a video.
	/// </summary>
	void QuitApplicationIfNeeded()
	{
		if (ExitGameAfterAD)
		{			
			Debug.Log("Exiting game now...");
			
			Application.Quit();
		}
	}

	//Callback begin
	private void OnAdError (object sender, EventArgs e)
	{
		Debug.Log("Ad has encountered an ERROR");
	}

	private void OnAdFetchedSuccessful (object sender, EventArgs e)
	{
		Debug.Log("Ad fetched SUCCESSFULLY.");		
	}

	private void OnAdFinishSuccessful (object sender, EventArgs e)
	{
		Debug.Log("Interestial Ad shown SUCCESSFULLY");
	}

	private void OnVideoAdHide (object sender, EventArgs e)
	{
		Debug.Log("Video Ad has hide, or user cancel chartboost video for eg.");
		// Both reward flags are cleared so a cancelled or failed video grants nothing later.
		PlayerPrefs.SetInt ("DoubleRewardClick", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
		QuitApplicationIfNeeded();
	}

	private void OnVideoAdError (object sender, EventArgs e)
	{
		Debug.Log("Video Ad has encountered an ERROR");
		PlayerPrefs.SetInt ("DoubleRewardClick", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
		QuitApplicationIfNeeded();
	}

	private void OnVideoAdFetchedSuccessful (object sender, EventArgs e)
	{
		Debug.Log("Video Ad fetched SUCCESSFULLY.");	
		QuitApplicationIfNeeded();	
	}

	private void OnVideoAdFinishSuccessful (object sender, EventArgs e)
	{
		Debug.Log("Video Ad shown SUCCESSFULLY");
		QuitApplicationIfNeeded();

		// Returning here means no coins are granted when the video was shown on the way out of the
		// game.
		if (ExitGameAfterAD)
			return;

		// A value of 1 marks a pending double-reward request, so the run's collected coins are
		// added once more.
		if (PlayerPrefs.GetInt ("DoubleRewardClick", 0) == 1) {
			PlayerPrefs.SetInt ("DoubleRewardClick", 0);
			DataManager.AddCoin (DataManager.collectedCoins);
			Debug.Log ("TODO: Might want to popup a dialog here");		
			// Analytics
			GameAnalytics.NewResourceEvent (GAResourceFlowType.Source, "coin", DataManager.collectedCoins, "FreeGet", "DoubleRewardVideoWatch");
			GameAnalytics.NewDesignEvent ("FinishedDoubleRewardWatchVideo");
			SoundManager.PlayGetCoinsSound();
		}
		// A value of 1 marks a plain reward request, worth a fixed 100 coins.
		if (PlayerPrefs.GetInt ("RewardVideo", 0) == 1) {
			PlayerPrefs.SetInt ("RewardVideo", 0);
			DataManager.AddTotalCoins (100); 	
			// Analytics
			GameAnalytics.NewResourceEvent (GAResourceFlowType.Source, "coin", 100, "FreeGet", "WatchVideo");
			GameAnalytics.NewDesignEvent ("FinishedWatchRewardVideo");
			Debug.Log ("TODO: Might want to popup a dialog here");	
			SoundManager.PlayGetCoinsSound();
		}

		// Both flags are cleared again, so one finished video grants each reward at most once.
		PlayerPrefs.SetInt ("DoubleRewardClick", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
	}
	//Callback End
	
	bool IsAdCooldowned(){
		// Example: after an ad at 30 s, the next one is allowed only once real time passes 40 s;
		// at exactly 40 s it still fails because the comparison is strict.
		return (Time.realtimeSinceStartup - lastShowingTime) > intervalTime;
	}
	
	public void ShowFullScreenAD(){
		if (!IsAdCooldowned()) {
			Debug.Log("AD not cooldowned yet.");
			return;
		}

		// Checked after the cooldown, so while ads are removed lastShowingTime is never updated.
		if (removeAD) {
			Debug.Log("AD has been removed.");
			return;
		}
		
		print ("__________Show Full AD__________");
		// Recorded before the show call, so the cooldown runs from the request.
		lastShowingTime = Time.realtimeSinceStartup;
		ShowInterestialAD ();
		GameAnalytics.NewDesignEvent ("ShowFullScreenAD");
	}

	/// <summary>
	/// Calling this directly skips the cooldown and removal checks of ShowFullScreenAD.
	/// </summary>
	public void ShowInterestialAD (){
		print ("ShowInterestialAD BEGIN");
		InterestialADHandler.ShowInterestialAd();
		// A new interstitial is requested right after showing, so the next call has one loaded.
		InterestialADHandler.FetchInterestialAds();
		GameAnalytics.NewDesignEvent("ShowSecondFullScreenAD");
		print ("ShowInterestialAD END");
	}

	/// <summary>
	/// These static flags are shared by every AD and outlive any instance across scene loads.
	/// </summary>
	private static bool bannerShowed = false;
	public static bool hideAdmob = false;
	public static Version adVersion = Version.SelnetixGames;
	private static bool firstAdAlreadyShown = false;
	
	public void ShowADBanner ()
	{
		Debug.Log ("AD::ShowBanner");
		if (adVersion == Version.SelnetixGames || adVersion == Version.SelnetixGamesChina || adVersion == Version.Amazon) {
			// bannerShowed keeps repeated calls from creating a second banner.
			if (!bannerShowed && !removeAD && !hideAdmob) {
				print("Show Admob Banner BEGIN");
				try {
					BannerADHandler.ShowBannerAds();
				} catch {
					Debug.LogError("Unable to create AdMob banner.");
					// Returning before bannerShowed is set leaves it false, so a later call tries
					// again.
					return;
				}
				bannerShowed = true;
				Debug.Log ("Show Admob Banner END");
			}
		}
	}

	public void HideADBanner ()
	{
		Debug.Log ("AD::HideBanner()");
		if (adVersion == Version.SelnetixGames || adVersion == Version.SelnetixGamesChina || adVersion == Version.Amazon) {
			// Only a banner this class has recorded as shown is hidden; on failure the flag stays
			// true so hiding can be retried.
			if (bannerShowed) {
				print("Hide Admob Banner BEGIN");
				try {
					BannerADHandler.HideBannerAds();
				} catch {
					Debug.LogError("Unable to hide AdMob banner.");
					return;
				}
				bannerShowed = false;
				print("Hide Admob Banner END");
			}
		}
	}
	
	public void RemoveAD ()
	{
		// Both keys are written, but within this class only RemoveAD is read back, in Awake.
		PlayerPrefs.SetInt ("RemoveAD", 1);
		PlayerPrefs.SetInt ("BoughtRemoveAD", 1);
		removeAD = true;

		// Hides the current banner now; later banners and full-screen ads are then blocked by
		// removeAD.
		HideADBanner ();
	}

	
	public void ShowRewardVideo ()
	{
		// In the case when RewardVideo won't be shown and quit w/o notification.
		// We need to quit immediately here
		if (!RewardVideoADHandler.ShowVideoAds()) {
			QuitApplicationIfNeeded();
		}
	}
	
	public static bool removeAD = false;
}
