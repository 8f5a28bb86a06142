using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Ads (AD), the free reward's wait (BtnFreeReward) and the language at start (GameSettings).
public class MenuRuleTests : RuleTest
{
	// Pausing shows a full-screen ad, but not within 10 real seconds of the last one (time stands still while
	// paused) and never once ads are removed.
	[Theory]
	[InlineData(5, false, 1)]
	[InlineData(11, false, 2)]
	[InlineData(11, true, 0)]
	public void FullScreenAdWaitsTenRealSecondsAndNeverShowsOnceRemoved(int pausedSeconds, bool removed, int shown)
	{
		Play("BtnArcade");
		if (removed) AD.Instance.RemoveAD();
		Run("click BtnPause", "wait " + pausedSeconds, "click BtnResume", "click BtnPause", "wait 0.1");
		Assert.Equal(shown, Count("Unity Ads: showing video"));
	}

	// Removing ads hides the banner at once and is saved: after a restart neither banner nor ad shows.
	[Fact]
	public void RemovedAdsHideTheBannerAndStayRemovedAfterARestart()
	{
		StartGame();
		Assert.True(Advertisement.Banner.isShowing);
		AD.Instance.RemoveAD();
		Assert.False(Advertisement.Banner.isShowing);
		Program.Boot(Engine.PlayerPrefsPath);
		StartGame();
		Assert.True(AD.removeAD);
		Assert.False(Advertisement.Banner.isShowing);
		AD.Instance.ShowFullScreenAD();
		Assert.Equal(0, Count("Unity Ads: showing video"));
	}

	// The free reward pays 50 and then waits 10 minutes from the saved claim, showing the time left; a click on the
	// waiting button does nothing.
	[Theory]
	[InlineData(11, 50, "00:09:")]
	[InlineData(5, 0, "00:04:")]
	public void FreeRewardWaitsTenMinutesFromTheSavedClaim(int claimedMinutesAgo, int coins, string timeLeft)
	{
		StartGame();
		PlayerPrefs.SetString("lastclicktime", DateTime.Now.AddMinutes(-claimedMinutesAgo).ToBinary().ToString());
		Run("click BtnShowFreeCoins", "wait 0.1", "click BtnFreeReward", "wait 0.1");
		Assert.Equal(coins, DataManager.totalCoins);
		Assert.False(GameObject.Find("BtnFreeReward").GetComponent<UIButton>().isEnabled);
		Assert.StartsWith(timeLeft, Text("LabelFreeTimer"));
		Assert.False(Active("LabelFreeClaim"));
		Run("click BtnFreeReward");
		Assert.Equal(coins, DataManager.totalCoins);
	}

	// At start the saved language wins over the system's; with none saved the system language is taken (English
	// for one the game lacks). It is applied to Localization, saved and announced.
	[Theory]
	[InlineData(2, "en-US", GameSettings.Language.Korean, "한국의")]
	[InlineData(-1, "zh-CN", GameSettings.Language.Chinese, "简体中文")]
	[InlineData(-1, "fr-FR", GameSettings.Language.English, "english")]
	public void StartTakesTheSavedLanguageElseTheSystemOne(int saved, string culture, GameSettings.Language language, string localization)
	{
		CultureInfo before = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			if (saved >= 0) PlayerPrefs.SetInt("Language", saved);
			Localization.language = "";
			List<GameSettings.Language> announced = new List<GameSettings.Language>();
			GameSettings.SwitchLanguage += announced.Add;
			StartGame();
			Assert.Equal(new[] { language }, announced);
			Assert.Equal(language, GameSettings.currentLanguage);
			Assert.Equal(localization, Localization.language);
			Assert.Equal((int)language, PlayerPrefs.GetInt("Language", 0));
		}
		finally { CultureInfo.CurrentUICulture = before; }
	}
}
