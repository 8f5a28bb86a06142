/*
 * Implements the rewarded video and interstitial handlers on top of Unity Ads. Each Show call
 * passes a result callback to Advertisement.Show and returns at once. The callback later maps the
 * ShowResult to this class's events. Fetch calls only log, since the library loads ads itself, and
 * Start only checks that the SDK was initialised elsewhere.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using BundleFramework.AD;

public class UnityAdImpl : MonoBehaviour, IRewardVideoAdHandler, IInterestialAdHandler
{

	void Start()
	{
		if (!Advertisement.isInitialized)
		{
			Debug.LogError("UnityAd is not initialised!");
		}
	}

	#region IRewardVideoAdHandler

	// Events
	public event EventHandler OnVideoAdFetchedSuccessful;
	public event EventHandler OnVideoAdFinishSuccessful;
	public event EventHandler OnVideoAdError;
	public event EventHandler OnVideoAdHide;

	public void FetchVideoAds()
	{
		Debug.Log("There is no need to fetch unityads, it is automated.");
	}

	public bool ShowVideoAds()
	{
		// Show the rewardVideo with an event to handle the end result
		ShowOptions options = new ShowOptions
		{
			resultCallback = HandleRewardedVideoShowResult
		};

		// "rewardedVideo" is the placement name; the outcome arrives later in
		// HandleRewardedVideoShowResult.
		Advertisement.Show("rewardedVideo", options);

		// Always returns true, even if the ad cannot be shown; failure is reported only through
		// OnVideoAdError.
		return true;
	}

	/// <summary>
	/// Finished raises OnVideoAdFinishSuccessful, which is the reward case. Skipped raises
	/// OnVideoAdHide, and Failed raises OnVideoAdError. Every event is raised with null EventArgs,
	/// so listeners must not read e.
	/// </summary>
	private void HandleRewardedVideoShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			// User watch the full ad. Reward player
			if (OnVideoAdFinishSuccessful != null)
			{
				// Invoke the event.
				OnVideoAdFinishSuccessful(this, null);
			}
		}
		else if (result == ShowResult.Skipped)
		{
			// User skip the ad. No reward.
			if (OnVideoAdHide != null)
			{
				// Invoke the event.
				OnVideoAdHide(this, null);
			}
		}
		else if (result == ShowResult.Failed)
		{
			if (OnVideoAdError != null)
			{
				// Invoke the event.
				OnVideoAdError(this, null);
			}
		}
	}

	#endregion

	#region IInterestialAdHandler

	// Events
	public event EventHandler OnAdFetchedSuccessful;
	public event EventHandler OnAdFinishSuccessful;
	public event EventHandler OnAdError;

	public void FetchInterestialAds()
	{
		Debug.Log("There is no need to fetch unityads, it is automated.");
	}

	public bool ShowInterestialAd()
	{
		// Show the interestial video with an event to handle the end result
		ShowOptions options = new ShowOptions
		{
			resultCallback = HandleShowResult
		};

		Advertisement.Show("video", options);

		return true;
	}

	/// <summary>
	/// Unlike the rewarded handler, a skip counts as a finish here, so listeners of
	/// OnAdFinishSuccessful cannot tell a full view from a skip.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			// video has finished to play, invoke AdFinish
			if (OnAdFinishSuccessful != null)
			{
				// Invoke the event.
				OnAdFinishSuccessful(this, null);
			}
		}
		else if (result == ShowResult.Skipped)
		{
			// video has been skipped, still invoke AdFinish
			// NOTE: for interestial, this is normal. There is no way to force the player to play the whole video.
			if (OnAdFinishSuccessful != null)
			{
				// Invoke the event.
				OnAdFinishSuccessful(this, null);
			}
		}
		else if (result == ShowResult.Failed)
		{
			// failure, invoke AdError
			if (OnAdError != null)
			{
				// Invoke the event.
				OnAdError(this, null);
			}
		}
	}

	#endregion
}
