using GameDataEditor.Enums;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Coin purchases in the Store (GameProduct, ProductMaxLife) and real-money packs (IAPManager).
public class StoreRuleTests : RuleTest
{
	// the store's approval of a purchase (the store stand-in itself only ever answers unpaid)
	void Approve(InAppPurchasesID id)
	{
		IStoreListener store = Object.FindObjectOfType<UnityIAPImpl>();
		store.ProcessPurchase(new PurchaseEventArgs(UnityPurchasing.Controller.products.WithID(id.ToString())));
	}

	// With at least the price (200) the ball is bought, paid, saved and equipped; with less nothing is taken, a
	// "not enough" label shows and the more-coins menu opens.
	[Theory]
	[InlineData(250, 50, true)]
	[InlineData(200, 0, true)]
	[InlineData(199, 199, false)]
	public void BuyingWithCoinsTakesThePriceOrOpensMoreCoins(int coins, int left, bool bought)
	{
		StartGame();
		PlayerPrefs.SetInt("TotalCoins", coins);
		Run("click BtnStore", "click Soccer02", "click BtnBuy");
		Assert.Equal(left, DataManager.totalCoins);
		Assert.Equal(left, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(bought, PlayerPrefs.GetInt("BoughtSoccer02", 0) == 1);
		Assert.Equal(bought ? BallModel.Soccer02 : BallModel.Soccer01, DataManager.model);
		Assert.Equal(bought ? MenuState.StoreMenu : MenuState.MoreCoinsMenu, MenuManager.currentState);
		Assert.Equal(!bought, Active("LabelNotice(Clone)"));
	}

	// A max life costs (maxLives-3) x 200 + 1500 and adds one (saved); not enough coins: a label; at ten nothing
	// more is sold.
	[Theory]
	[InlineData(3, 1500, "1500", 4, 0)]
	[InlineData(9, 10000, "2700", 10, 7300)]
	[InlineData(4, 1699, "1700", 4, 1699)]
	public void MaxLifePriceGrowsWithEachLifeUpToTen(int maxLives, int coins, string price, int maxAfter, int left)
	{
		StartGame();
		PlayerPrefs.SetInt("MaxLives", maxLives);
		PlayerPrefs.SetInt("TotalCoins", coins);
		Run("click BtnStore", "click MaxLife");
		Assert.Equal(price, Text("LabelPrice"));
		Run("click BtnBuy");
		Assert.Equal(maxAfter, DataManager.maxLives);
		Assert.Equal(maxAfter, PlayerPrefs.GetInt("MaxLives", 0));
		Assert.Equal(left, DataManager.totalCoins);
		Assert.Equal(maxAfter == maxLives, Active("LabelNotice(Clone)"));
		Assert.Equal(maxAfter < 10, Active("BtnBuy"));
		if (maxAfter < 10) return;
		Object.FindObjectOfType<ProductMaxLife>().Buy();   // a buy left selected at ten adds and takes nothing
		Assert.Equal(10, DataManager.maxLives);
		Assert.Equal(left, DataManager.totalCoins);
	}

	// Remove-ads is paid for once: a buy left selected once it is owned takes nothing more.
	[Fact]
	public void RemoveAdsIsPaidForOnce()
	{
		StartGame();
		PlayerPrefs.SetInt("TotalCoins", 12000);
		Run("click BtnStore", "click RemoveAD", "click BtnBuy");
		Assert.True(AD.removeAD);
		Object.FindObjectOfType<ProductRemoveAD>().Buy();
		Assert.Equal(7000, DataManager.totalCoins);
	}

	// Other products show no ball; an effect chosen after two of them shows the ball that was there before.
	[Fact]
	public void EffectAfterTwoOtherProductsShowsTheBall()
	{
		StartGame();
		Run("click BtnStore", "click MaxLife", "click RemoveAD", "click Effect01");
		Assert.True(Active("Soccer01(Clone)"));
	}

	// An approved pack pays its coins; all but the cheapest remove the ads; the double reward is kept for good.
	[Theory]
	[InlineData(InAppPurchasesID.buygold_099, 10000, false, null)]
	[InlineData(InAppPurchasesID.buygoldnoads_299, 40000, true, null)]
	[InlineData(InAppPurchasesID.buygoldnoads_499, 100000, true, null)]
	[InlineData(InAppPurchasesID.doublereward_299, 0, true, "permadouble")]
	public void ApprovedPackPaysItsReward(InAppPurchasesID id, int coins, bool noAds, string flag)
	{
		StartGame();
		Run("click BtnStore", "click BtnMoreCoins", "click BtnIAP_" + id);
		Approve(id);
		Assert.Equal(coins, DataManager.totalCoins);
		Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(noAds, AD.removeAD);
		Assert.Equal(noAds ? 1 : 0, PlayerPrefs.GetInt("RemoveAD", 0));
		if (flag != null) Assert.Equal(1, PlayerPrefs.GetInt(flag, 0));
		Assert.False(Active("ProcessingPanel"));
	}

	// The starter pack gives its six items and removes the ads; its 10000 coins come with the first purchase only.
	[Fact]
	public void StarterPackGivesItemsAndNoAdsButCoinsOnlyTheFirstTime()
	{
		StartGame();
		Run("click BtnShowStarterPack", "click BtnIAP");
		Approve(InAppPurchasesID.starterpack_199);
		foreach (string item in new[] { "Soccer06", "Bomb01", "Fire01", "Effect06", "Color Gloves", "Player03" })
			Assert.Equal(1, PlayerPrefs.GetInt("Bought" + item, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("BoughtStarterPack", 0));
		Assert.True(AD.removeAD);
		Assert.Equal(10000, DataManager.totalCoins);
		IAPManager.Instance.Purchase(InAppPurchasesID.starterpack_199);
		Approve(InAppPurchasesID.starterpack_199);
		Assert.Equal(10000, DataManager.totalCoins);
	}

	// A purchase the store reports without a click (an automatic restore) pays nothing; after the restore button it does.
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 10000)]
	public void UnaskedRestoreIsSkipped(bool restoreClicked, int coins)
	{
		StartGame();
		Run("click BtnStore", "click BtnMoreCoins");
		if (restoreClicked) Run("click BtnRestorePurchases");
		Approve(InAppPurchasesID.buygold_099);
		Assert.Equal(coins, DataManager.totalCoins);
		Assert.Equal(!restoreClicked, Logged("Auto restore detected! Skipping!"));
	}
}
