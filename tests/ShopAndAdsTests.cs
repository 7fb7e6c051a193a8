/*
 * Exercises the shop, the in-app store and the ad handler from the menu: coin purchases, store
 * requests answered as unpaid, what each purchased item does, and which ad calls still happen once
 * ads are removed. Store and ad activity shows up as "Store:" and "Ad:" lines, which the tests
 * count or search for in Log.
 */
using Xunit;

public class ShopAndAdsTests : GameTest
{
	[Fact]
	public void BallSwingCostsFiveHundredCoinsAndSwingsTheNextMatch()
	{
		Menu();
		Run("Menu_Manager.Shop");
		Assert.True(Shown("Shop_Panel"));
		// Item 1 costs 500 coins: 600 - 500 = 100, and its buy overlay and coin icon are then
		// hidden.
		Assert.Equal("500", Text("coinText"));
		Data_Utility.totalPoints = 600;
		Run("ShopManager.PurchaseItem 1");
		Assert.Equal("100", Text("TotalCash_Text"));
		Assert.False(Obj("ballSwing").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Shown("coinIcon"));
		Run("Menu_Manager.ShopToMenu");
		Assert.True(Shown("menuPanel"));
		Restart();
		Assert.Equal(1, Data_Utility.allItems[1]);
		Practice();
		// Owning item 1 turns on swing control in the next match and shows the swing sprite on the
		// control button.
		Assert.True(Game_manager.isSwingControl);
		Assert.Equal("swingSprite", Sprite("controlSwitchButton"));
	}

	[Fact]
	public void ShopWithTooFewCoinsWarnsThenOffersAVideoAndAnOwnedItemDoesNothing()
	{
		Menu();
		Run("Menu_Manager.Shop", "ShopManager.PurchaseItem 1");
		// With 250 coins the purchase is refused and nothing is charged; the warning closes after
		// a second and the video offer appears.
		Assert.True(Shown("notEnoughCoins"));
		Assert.Equal(250, Data_Utility.totalPoints);
		Run("wait 1");
		Assert.False(Shown("notEnoughCoins"));
		Assert.True(Shown("watchVideoPanel"));
		Data_Utility.allItems[0] = 1;
		// An item that is already owned makes no store request, so no Store line is logged.
		Run("ShopManager.PurchaseItem 0");
		Assert.DoesNotContain("Store:", Log);
	}

	[Fact]
	public void StoreAnswersUnpaidSoNothingChangesAndEachBoughtItemDoesItsPart()
	{
		Menu();
		// Items 0, 2, 3 and 4 each go to the store and log one unpaid answer, four in all, and
		// coins and ads stay as they were.
		Run("Menu_Manager.Shop", "ShopManager.PurchaseItem 0", "ShopManager.PurchaseItem 2", "ShopManager.PurchaseItem 3", "ShopManager.PurchaseItem 4");
		Assert.Contains("Store: remove_ads not paid", Log);
		Assert.Contains("Store: coins_1500_remove_ads not paid", Log);
		Assert.Equal(4, Log.Split("not paid").Length - 1);
		Assert.Equal(250, Data_Utility.totalPoints);
		Assert.True(Data_Utility.isShowAds);
		ShopManager shop = Obj("Shop_Panel").GetComponent<ShopManager>();
		// ItemPurchased is the success path: items 2 and 3 only add coins, 2200 together (250 to
		// 2450), and are not marked as owned.
		shop.ItemPurchased(2);
		shop.ItemPurchased(3);
		Assert.Equal(2450, Data_Utility.totalPoints);
		Assert.Equal(0, Data_Utility.allItems[2] + Data_Utility.allItems[3]);
		Assert.True(Obj("coins700").transform.GetChild(0).gameObject.activeSelf);
		// Item 4 adds 1500 coins (2450 to 3950) and turns ads off, which leaves items 0 and 4 as
		// the only owned ones.
		shop.ItemPurchased(4);
		Assert.Equal(3950, Data_Utility.totalPoints);
		Assert.Equal(new[] { 1, 0, 0, 0, 1 }, Data_Utility.allItems);
		Assert.False(Data_Utility.isShowAds);
		Assert.False(Obj("removeAds").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void RemoveAdsAsksTheStoreAndASucceededPurchaseStopsTheAds()
	{
		Menu();
		Run("Menu_Manager.remove_Ads");
		Assert.Contains("Store: remove_ads not paid", Log);
		Assert.True(Shown("remove_Ad_Button"));
		// A successful removal hides the button and saves isShowAds as false, so eleven seconds on
		// the menu, a match start and two Escape presses log no ads.
		Obj("Menu_Manager").GetComponent<Menu_Manager>().remove_Ad_Succeed();
		Assert.False(Shown("remove_Ad_Button"));
		Restart();
		Assert.False(Data_Utility.isShowAds);
		ClearLog();
		Run("wait 11", "Menu_Manager.play", "wait 1", "key Escape", "key Escape", "wait 1");
		Assert.DoesNotContain("Ad:", Log);
	}

	[Fact]
	public void AdRemovalSwitchesOffEveryAdButTheRewardedVideo()
	{
		Menu();
		Obj("Menu_Manager").GetComponent<Menu_Manager>().remove_Ad_Succeed();
		ClearLog();
		AdsHandler ads = AdsHandler._instance;
		// After removal none of these ad calls logs anything, but the rewarded video still plays
		// and pays 100 coins.
		ads.hideInterstitial(); ads.showAdmobInterstitial(); ads.showAdmobBanner(); ads.hideAdmobBanner(); ads.showUnityAD();
		ads.showHeyzap(); ads.showHeyzapUnity(); ads.showUnityHeyzap(); ads.showUnityAdmob(); ads.showApplovinHeyzappUnity();
		Assert.DoesNotContain("Ad:", Log);
		Run("Menu_Manager.WatchRewardedVideo");
		Assert.Contains("Ad: rewarded video", Log);
		Assert.Equal(350, Data_Utility.totalPoints);
	}

	[Fact]
	public void RewardedVideoFromTheMenuAddsAHundredSavedCoinsAndClosesTheDialogs()
	{
		Menu();
		// The video offer opened from the shop adds 100 coins, closes itself, and updates both
		// coin labels to 350.
		Run("Menu_Manager.Shop", "Menu_Manager.EnableVideoDialogue");
		Assert.True(Shown("watchVideoPanel"));
		Run("Menu_Manager.WatchRewardedVideo");
		Assert.Contains("Ad: rewarded video", Log);
		Assert.False(Shown("watchVideoPanel"));
		Assert.Equal("350", Text("TotalCash_Text"));
		Assert.Equal("350", Text("TotalPoints"));
		Restart();
		Assert.Equal(350, Data_Utility.totalPoints);
	}

	[Fact]
	public void AdsShowABannerEveryFiveSecondsAndOnPanelsAndLevelAds()
	{
		Menu();
		ClearLog();
		// Ten seconds on the menu give two banners, one every five seconds, and opening settings
		// shows one more.
		Run("wait 10");
		Assert.Equal(2, Count("Ad: banner"));
		Run("Menu_Manager.setting");
		Assert.Equal(3, Count("Ad: banner"));
		// Starting a match logs an interstitial and hides the banner, and pausing logs the
		// level-failed ad.
		Run("Menu_Manager.backToMenu", "Menu_Manager.play", "ModesPanel.ShootingPractice", "wait 2.5");
		Assert.Contains("Ad: interstitial", Log);
		Assert.Contains("Ad: hide banner", Log);
		Run("Game_manager.Pause_Button", "wait 0.5");
		Assert.Contains("Ad: level failed", Log);
	}
}
