/*
 * Collects the scene's ad handlers and forwards show and fetch calls to them. Awake finds one
 * component each for interstitial, rewarded video and banner ads and keeps its Handler. OnEnable
 * and OnDisable then subscribe and unsubscribe three local logging methods to those handlers'
 * events, skipping any handler that was not found. The public methods are thin pass-throughs for
 * UI hooks, and each assumes Awake found the matching handler.
 */
using System;
using UnityEngine;
using BundleFramework.AD;

public class SampleAdManager : MonoBehaviour
{
	// Handlers
	public IInterestialAdHandler InterestialADHandler { get; set; }
	public IRewardVideoAdHandler RewardVideoADHandler { get; set; }
	public IBannerAdHandler BannerADHandler { get; set; }

	void Awake()
	{
		// FindObjectOfType returns a single active match, so only one interstitial component is
		// ever used; if none exists the property stays null.
		InterestialAdHandlerMB interestialAD = FindObjectOfType(typeof(InterestialAdHandlerMB)) as InterestialAdHandlerMB;
		if (interestialAD != null)
		{
			InterestialADHandler = interestialAD.Handler;
		}
		else
		{
			Debug.LogError("Interestial Ads implementation not found. Interestial Ads won't work. To fix: Provide an implementation in your scene.");
		}

		RewardVideoAdHandlerMB rewardAD = FindObjectOfType(typeof(RewardVideoAdHandlerMB)) as RewardVideoAdHandlerMB;
		if (rewardAD != null)
		{
			RewardVideoADHandler = rewardAD.Handler;
		}
		else
		{
			Debug.LogError("Reward Video Ads implementation not found. Reward Video Ads won't work. To fix: Provide an implementation in your scene.");
		}


		BannerAdHandlerMB bannerAD = FindObjectOfType(typeof(BannerAdHandlerMB)) as BannerAdHandlerMB;
		if (bannerAD != null)
		{
			BannerADHandler = bannerAD.Handler;
		}
		else
		{
			Debug.LogError("Banner Ads implementation not found. Banner Ads won't work. To fix: Provide an implementation in your scene.");
		}
	}

	/// <summary>
	/// Precondition: Awake must have set InterestialADHandler. If no component was found, the
	/// property is null and this call throws a NullReferenceException; the same holds for the other
	/// four pass-through methods.
	/// </summary>
	public void FetchAD()
	{
		InterestialADHandler.FetchInterestialAds();
	}

	public void ShowAD()
	{
		InterestialADHandler.ShowInterestialAd();
	}

	public void ShowRewardVideo()
	{
		RewardVideoADHandler.ShowVideoAds();
	}

	public void ShowBanner()
	{
		BannerADHandler.ShowBannerAds();
	}

	public void HideBanner()
	{
		BannerADHandler.HideBannerAds();
	}

	/// <summary>
	/// Unity calls Awake before OnEnable on the same object, so the handlers are already resolved
	/// here. The null checks cover handlers that were never found.
	/// </summary>
	void OnEnable()
	{
		// Hook up to the events. NOTE: You don't really need Ads events in most cases.
		if (InterestialADHandler != null)
		{
			InterestialADHandler.OnAdError += OnAdError;
			InterestialADHandler.OnAdFetchedSuccessful += OnAdFetchedSuccessful;
			InterestialADHandler.OnAdFinishSuccessful += OnAdFinishSuccessful;
		}

		if (RewardVideoADHandler != null)
		{
			// The reward video events reuse the interstitial log methods, so the log lines cannot
			// tell which ad type raised them.
			RewardVideoADHandler.OnVideoAdError += OnAdError;
			RewardVideoADHandler.OnVideoAdFetchedSuccessful += OnAdFetchedSuccessful;
			RewardVideoADHandler.OnVideoAdFinishSuccessful += OnAdFinishSuccessful;
		}

		if (BannerADHandler != null)
		{
			BannerADHandler.OnAdError += OnAdError;
		}
	}

	/// <summary>
	/// Must remove exactly what OnEnable added, or the handlers would keep calling into a disabled
	/// manager.
	/// </summary>
	void OnDisable()
	{
		// Unhook from the events. NOTE: You don't really need Ads events in most cases.
		if (InterestialADHandler != null)
		{
			InterestialADHandler.OnAdError -= OnAdError;
			InterestialADHandler.OnAdFetchedSuccessful -= OnAdFetchedSuccessful;
			InterestialADHandler.OnAdFinishSuccessful -= OnAdFinishSuccessful;
		}

		if (RewardVideoADHandler != null)
		{
			RewardVideoADHandler.OnVideoAdError -= OnAdError;
			RewardVideoADHandler.OnVideoAdFetchedSuccessful -= OnAdFetchedSuccessful;
			RewardVideoADHandler.OnVideoAdFinishSuccessful -= OnAdFinishSuccessful;
		}

		if (BannerADHandler != null)
		{
			BannerADHandler.OnAdError -= OnAdError;
		}
	}

	void OnAdError(object sender, EventArgs e)
	{
		Debug.Log("Ad has encountered an ERROR");
	}

	void OnAdFetchedSuccessful(object sender, EventArgs e)
	{
		Debug.Log("Ad fetched SUCCESSFULLY.");
	}

	void OnAdFinishSuccessful(object sender, EventArgs e)
	{
		Debug.Log("Ad shown SUCCESSFULLY");
	}
}
