/*
 * Loads the menu scene through GameTest, calls the menu's button handlers directly, and reads the
 * results from labels, panel alphas, saved preferences and Shared.Instance. Tests start from a
 * fresh state holding 5000 coins, so each price shows up as a plain subtraction from that amount.
 * Timed effects are advanced with PlayerLoop.Run or Frame, and console text is caught with Output.
 */
using System;
using System.Reflection;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartUpCopiesStoreIdsSignsInAndShowsCoinsAndLocks()
	{
		// The social platform is made active before the scene loads, so the sign-in checked below
		// has a platform to use.
		Social.Active = new PlayGamesPlatform();
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);

		Assert.Equal("com.example.oneway", PlayerPrefs.GetString("AndroidLeaderboard1"));
		Assert.Equal("market://details?id=YOUR_ID", PlayerPrefs.GetString("AndroidURL"));
		Assert.True(Social.localUser.authenticated);
		foreach (UILabel cash in new[] { menu.cashAmount, menu.cashAmtLevel, menu.cashAmtShop, menu.cashAmtMode, menu.cashAmtDifficulty })
			Assert.Equal("5000", cash.text);
		Assert.Equal("01", menu.selectedCar.sprite2D.name);
		Assert.Equal(0, menu.carLock.alpha);
		Assert.Equal(1, menu.level2Locked.alpha);
		Assert.Equal(1, menu.level3Locked.alpha);
		Assert.Equal(1, menu.DifficultyHardLocked.alpha);
		Assert.Equal(1, menu.DifficultyInsaneLocked.alpha);
		Assert.Equal(1, PlayerPrefs.GetInt("gameLaunch"));
		Assert.Equal(1, PlayerPrefs.GetInt("ReplayState"));
		Assert.Equal(-113, menu.selectedCar.leftAnchor.absolute);
	}

	[Fact]
	public void SettingsAreSavedOnBackAndAppliedAtTheNextStart()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.OnSettingsClick();
		Assert.Equal(1, menu.Settings.alpha);
		menu.OnSettingsSoundClick();
		menu.OnSettingsMusicClick();
		menu.OnSettingsReplayClick();
		menu.OnSettingsControl02Click();
		// Sound off drops the listener volume at once; the four choices are checked in the saved
		// preferences after Back.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(Vector3.zero, menu.sound.transform.localScale);
		menu.OnSettingsBackClick();
		Assert.Equal(1, menu.MainMenu.alpha);
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
		Assert.Equal("OFF", PlayerPrefs.GetString("Replay"));
		Assert.Equal("isAnalog", PlayerPrefs.GetString("Controller"));

		// Volume is put back to 1, so the next assertion can pass only if loading the menu again
		// applies the saved OFF setting.
		AudioListener.volume = 1;
		menu = Load<ButtonsNotifier>(0);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, menu.audio[0].volume);
		Assert.Equal(0, PlayerPrefs.GetInt("ReplayState"));
		Assert.Equal(Vector3.zero, menu.control01.transform.localScale);
		Assert.Equal(Vector3.one, menu.control02.transform.localScale);
	}

	[Fact]
	public void MoreButtonsOpenAndClose()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		Assert.Equal(Vector3.zero, menu.Facebook.transform.localScale);
		menu.OnMoreButtonsClick();
		// 0.3 s is 15 frames of 0.02 s, which is long enough for the buttons to reach their open
		// scale and position.
		PlayerLoop.Run(0.3f);
		Assert.Equal(Vector3.one, menu.NoAds.transform.localScale);
		// When open, the Facebook button sits 93 units above RatingsPosition; when closed, it is
		// back at the MoreButtons button's height.
		Assert.Equal(menu.RatingsPosition.y + 93, menu.Facebook.transform.localPosition.y, 3);

		menu.OnMoreButtonsClick();
		PlayerLoop.Run(0.3f);
		Assert.Equal(Vector3.zero, menu.Restore.transform.localScale);
		Assert.Equal(menu.MoreButtons.transform.localPosition.y, menu.Facebook.transform.localPosition.y, 3);
		Assert.Equal(29, menu.Rating.leftAnchor.absolute);
	}

	[Fact]
	public void GarageBrowsesFourCarsAndTheirPaints()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// From car 01 the right button selects car 04, which is locked at 10000, so Next is
		// disabled and the first speed bar reads half.
		menu.onCarChangeRight();
		Assert.Equal("04", PlayerPrefs.GetString("SelectedCar"));
		Assert.Equal(1, menu.carLock.alpha);
		Assert.Equal("10000", menu.carLockLabel.text);
		Assert.False(menu.nextBt.enabled);
		Assert.Equal(0.5f, menu.speedBar[0].fillAmount, 3);

		menu.onCarChangeLeft();
		Assert.Equal("01", PlayerPrefs.GetString("SelectedCar"));
		Assert.Equal(0, menu.carLock.alpha);

		menu.onCarPaintChangeRight();
		Assert.Equal("2", PlayerPrefs.GetString("SelectedColor"));
		Assert.Equal("03", menu.selectedCar.sprite2D.name);
		Assert.Equal("2500", menu.carLockLabel.text);
		menu.onCarPaintChangeLeft();
		Assert.Equal("0", PlayerPrefs.GetString("SelectedColor"));
		Assert.Equal(0, menu.carLock.alpha);
	}

	[Fact]
	public void UnlockingTakesThePriceOrOpensTheShopWhenCoinsAreShort()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.onCarChangeRight();
		// 10000 is more than the 5000 held, so Yes opens the coin shop and spends nothing.
		menu.carUnlockClicked();
		menu.popupYesClicked();
		Assert.Equal(1, menu.BuyCashSelection.alpha);
		Assert.Equal(5000, Shared.Instance.currency);
		menu.onCarPaintChangeLeft();
		menu.popupYesClicked();
		Assert.Equal(5000, Shared.Instance.currency);
		menu.onCarPaintChangeRight();

		Shared.Instance.currency = 12000;
		menu.carUnlockClicked();
		menu.popupNoClicked();
		Assert.Equal(0, menu.popup.alpha);
		menu.carUnlockClicked();
		// 12000 − 10000 leaves 2000, and the fourth entry in carLocked, car 04's, becomes 0.
		menu.popupYesClicked();
		Assert.Equal(2000, Shared.Instance.currency);
		Assert.Equal("0,0,0,0,15000,20000,25000,30000", PlayerPrefs.GetString("carLocked"));
		Assert.Equal(0, menu.carLock.alpha);

		menu.onCarPaintChangeLeft();
		menu.carUnlockClicked();
		// The paint costs 1500 (2000 to 500), after which carColor4 reads 0,0,2500 and the popup
		// is closed.
		menu.popupYesClicked();
		Assert.Equal(500, Shared.Instance.currency);
		Assert.Equal("0,0,2500", PlayerPrefs.GetString("carColor4"));
		Assert.Equal(0, menu.popup.alpha);
	}

	[Fact]
	public void UpgradeTakesTheTiersPriceAndRaisesTheStatOrOpensTheShop()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.upgradeSpeed();
		Assert.Equal(1, menu.popup2.alpha);
		menu.popup2NoClicked();
		Assert.Equal(0, menu.popup2.alpha);

		menu.upgradeSpeed();
		// The first speed tier costs 1000 (5000 to 4000). Afterwards the stored velocity is 0.5,
		// powerUpLabel1 reads 2000 and powerup1's first entry is 0.
		menu.popup2YesClicked();
		Assert.Equal(4000, Shared.Instance.currency);
		Assert.Equal("4000", menu.cashAmount.text);
		Assert.Equal(0.5f, float.Parse(PlayerPrefs.GetString("carVelocity").Split(',')[0]), 3);
		Assert.Equal("2000", menu.powerUpLabel1.text);
		Assert.Equal("0", Shared.Instance.loadPowerUps(null)[0]["powerup1"][0]);

		Shared.Instance.currency = 500;
		// With only 500 coins, the braking upgrade skips its popup and opens the shop straight
		// away.
		menu.upgradeBraking();
		Assert.Equal(0, menu.popup2.alpha);
		Assert.Equal(1, menu.BuyCashSelection.alpha);
	}

	[Fact]
	public void LockedDifficultyAndLevelAreBoughtThenTheLevelLoadsItsEnvironment()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.OnRaceClick();
		menu.OnCarSelectionNextClick();
		menu.GameMode1();
		menu.OnDifficultyHardClick();
		Assert.Equal(1, menu.popupDifficulty.alpha);
		// Hard costs the whole 5000; once it is unlocked, a second click saves Difficulty 2 and
		// moves on to level selection.
		menu.onDifficultyPopupYes();
		Assert.Equal(0, Shared.Instance.currency);
		Assert.Equal(0, menu.DifficultyHardLocked.alpha);
		menu.OnDifficultyHardClick();
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(1, menu.LevelSelection.alpha);

		menu.OnLevelSelectionNextClick2();
		Assert.Equal(1, menu.BuyCashSelection.alpha);
		menu.OnBuyCashBackClick();
		Assert.Equal(1, menu.LevelSelection.alpha);

		Shared.Instance.currency = 5000;
		menu.OnLevelSelectionNextClick2();
		// With 5000 coins, the popup's Yes saves level2 as no, and the next click shows the
		// loading panel.
		menu.onLevelPopupYes();
		Assert.Equal("no", PlayerPrefs.GetString("level2"));
		menu.OnLevelSelectionNextClick2();
		Assert.Equal(1, menu.loadingPanel.alpha);
		// One frame completes the move to the Game level, which by then holds an Env02 clone and
		// runs time at 1.3.
		PlayerLoop.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Env02(Clone)"));
		Assert.Equal(1.3f, Time.timeScale);
	}

	[Fact]
	public void DailyRewardsPayByStreakAndResetAfterTwoDays()
	{
		// A start as a new run, with coins saved by an earlier one.
		PlayerPrefs.SetFloat("dollar", 7000);
		// The date is set one day and one minute back, so more than a day has passed since the
		// last play; PrizeDay 1 then pays 100 (7000 to 7100).
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1).AddMinutes(-1)));
		PlayerPrefs.SetInt("PrizeDay", 1);
		// Clearing Shared's private static instance keeps the state built by GameTest's
		// constructor from being reused.
		typeof(Shared).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		foreach (UILabel cash in new[] { menu.cashAmount, menu.cashAmtLevel, menu.cashAmtShop, menu.cashAmtMode, menu.cashAmtDifficulty })
			Assert.Equal("7100", cash.text);
		Assert.Equal(7100, PlayerPrefs.GetFloat("dollar"));

		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1).AddMinutes(-1)));
		PlayerPrefs.SetInt("PrizeDay", 2);
		// Streak day 2 pays 200 (7100 to 7300) and moves PrizeDay on to 3.
		menu.OpenDailyRewards();
		Assert.Equal(7300, Shared.Instance.currency);
		Assert.Equal("7300", menu.cashAmtLevel.text);
		Assert.Equal(3, PlayerPrefs.GetInt("PrizeDay"));
		PlayerLoop.Frame();
		Assert.Equal(Color.white, menu.DayRewards[2].color);
		// The countdown to the next reward starts just under 24 hours, so any reading from 23:50
		// upward matches.
		Assert.StartsWith("NEXT REWARD: 23:5", menu.RewardTimeLeft.text);
		menu.CloseDailyRewards();
		Assert.Equal(0, menu.RewardsScreen.alpha);

		// Three days without play breaks the streak: PrizeDay goes back to 1 and no coins are
		// paid.
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-3)));
		PlayerPrefs.SetInt("PrizeDay", 4);
		menu.OpenDailyRewards();
		Assert.Equal(1, PlayerPrefs.GetInt("PrizeDay"));
		Assert.Equal(7300, Shared.Instance.currency);
	}

	[Fact]
	public void RewardedVideoAddsThousandCoins()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// The video reward adds 1000 (5000 to 6000) and is saved as the dollar preference.
		menu.showRewardVideo();
		Assert.Equal(6000, Shared.Instance.currency);
		Assert.Equal("6000", menu.cashAmtDifficulty.text);
		Assert.Equal(6000, PlayerPrefs.GetFloat("dollar"));
	}

	[Fact]
	public void MoreGamesShowsAndTheMenuCachesAgain()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// Output catches the console text printed by the ad call; afterwards more apps are cached
		// again for the default location.
		Assert.Contains("more apps shown", Output(menu.onMoreGamesClick));
		Assert.True(Chartboost.hasMoreApps(CBLocation.Default));
	}

	[Fact]
	public void LeaderboardShowsTheFirstBoard()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		Assert.Contains("leaderboard com.example.oneway", Output(menu.onLeaderBoard));
	}

	[Fact]
	public void RateOpensTheStoreLinkOrHidesThePopup()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// Application.OpenURL only writes "[Application] open" and the address to the console,
		// which Output reads back.
		Assert.Contains("open market://details?id=YOUR_ID", Output(menu.rateYes));
		menu.ratePopup.alpha = 1;
		menu.rateNo();
		Assert.Equal(0, menu.ratePopup.alpha);
	}

	[Fact]
	public void EscapeShowsTheQuitPanelAndYesQuitsWithPrefsSaved()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		// Escape is held for one frame and released at once, so later frames don't see it again.
		Input.SetKey(KeyCode.Escape, true);
		PlayerLoop.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Assert.Equal(1, menu.quitPanel.alpha);
		Assert.Equal(0, menu.MainMenu.alpha);
		menu.quitNoBtn();
		Assert.Equal(1, menu.MainMenu.alpha);

		menu.quitBtn();
		Assert.Equal(1, menu.quitPanel.alpha);
		menu.quitYesBtn();
		Assert.True(Application.isQuitting);
		// Application.Quit saves the preferences, so the key written at start-up appears in this
		// test's own file.
		Assert.Contains("gameLaunch", System.IO.File.ReadAllText(prefsFile));
	}
}
