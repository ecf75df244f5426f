/*
 * Checks that purchases change coins and flags only through the callbacks on menu.obj, and that
 * restore reapplies unlock, no-ads and multiplier but no coin packs.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void PaidPurchasesApplyWhileTheBillingStandInAnswersUnpaid()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// The clicks alone leave 5000 coins and ads on; onSuccess then adds 60000 and turns ads
		// off, disabling the ads button.
		menu.on60000Click();
		menu.onAdsPurchase();
		Assert.Equal(5000, Shared.Instance.currency);
		Assert.Equal(0, Shared.Instance.isRemoveAdsDone());

		// The payment is made here, by the test alone.
		menu.obj.onSuccess(new Sdkbox.Product { name = "60000" });
		menu.obj.onSuccess(new Sdkbox.Product { name = "noads" });
		Assert.Equal(65000, Shared.Instance.currency);
		Assert.Equal("65000", menu.cashAmtShop.text);
		Assert.Equal(1, Shared.Instance.isRemoveAdsDone());
		Assert.False(menu.adsButton.enabled);

		// With ads removed, the cached interstitial is still there after game over.
		Chartboost.cacheInterstitial(CBLocation.Default);
		InGameNotifier game = Race(1);
		game.PlayerCars[0].isDestroyed = true;
		PlayerLoop.Frame();
		Assert.Equal(1, game.GameOverScreen.alpha);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
	}

	[Fact]
	public void RestoreReappliesUnlockNoAdsAndMultiplierButNoCoins()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.onRestore();
		menu.onUnlockAllClick();
		Assert.Equal(0, menu.restoredpopup.alpha);
		menu.popupInapp.alpha = 1;
		menu.onPurchaseClose();
		Assert.Equal(0, menu.popupInapp.alpha);

		// A restored coin pack adds nothing; the restored popup appears after multiplier and
		// unlock, and carLocked becomes eight zeros.
		menu.obj.onRestored(new Sdkbox.Product { name = "25000" });
		Assert.Equal(0, menu.restoredpopup.alpha);
		Assert.Equal(5000, Shared.Instance.currency);
		menu.obj.onRestored(new Sdkbox.Product { name = "multiplier" });
		menu.obj.onRestored(new Sdkbox.Product { name = "unlock" });
		Assert.Equal(1, menu.restoredpopup.alpha);
		Assert.True(Shared.Instance.isMultiplier());
		Assert.False(menu.multiplierBt.enabled);
		Assert.Equal("0,0,0,0,0,0,0,0", PlayerPrefs.GetString("carLocked"));
	}
}
