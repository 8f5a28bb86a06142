using System;
using UnityEngine.Advertisements;
using BundleFramework.AD;

/// <summary>
/// The banner through Unity Ads; AD shows it on menus and hides it during play.
/// </summary>
public class UnityAdsBannerHandler : BannerAdHandlerMB, IBannerAdHandler
{
	public override IBannerAdHandler Handler { get { return this; } }

	public event EventHandler OnAdError;

	public void ShowBannerAds()
	{
		Advertisement.Banner.Show();
	}

	public void HideBannerAds()
	{
		Advertisement.Banner.Hide();
	}
}
