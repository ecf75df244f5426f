/*
 * Runs the front-end menus of a racing game. Screens are UIPanels that are shown and hidden by
 * setting alpha, and settings toggles are saved to PlayerPrefs. The player can browse cars and
 * paints with lock checks, buy stat upgrades, unlock levels and difficulties with in-game
 * currency, buy real-money products through an Sdkbox IAP object, watch Chartboost ads and collect
 * a daily reward streak. Awake copies Store settings into PlayerPrefs, restores toggle states and
 * signs in to Google Play Games, and Start then loads saved data through Shared.Instance. Most
 * handlers change Shared.Instance.currency, call SaveScore and rewrite all five cash labels.
 * Prices and lock flags are strings read with float.Parse, where a value above zero means still
 * locked at that price.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using ChartboostSDK;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine.UI;

/// <summary>
/// Expects to sit on a GameObject that carries AudioSource components, the first of which plays the
/// menu music. It also expects a scene object named DoNotEdit with a Store component.
/// </summary>
public class ButtonsNotifier : MonoBehaviour {
	/// <summary>
	/// Seconds that each tween of the more-buttons menu takes in OnMoreButtonsClick; the settings
	/// indicators use a duration of 0 so they snap.
	/// </summary>
	public float MoreButtonsTransitionTime = 0.2f;
	/// <summary>
	/// One dictionary per car, indexed by car number minus one, mapping "powerup1" (speed),
	/// "powerup2" (handling) and "powerup3" (braking) to three tier prices held as strings; a tier
	/// set to "0" has been bought.
	/// </summary>
	public List<Dictionary<string, List<string>>> carsStructure = new List<Dictionary<string,List<string>>>();
	public List<string> powerUps = new List<string>();
	public Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
	public string leaderboardName = "Numeric Leaderboard";
	/// <summary>
	/// Two-state flag shared by the settings toggles and the more-buttons menu; Open means on or
	/// expanded.
	/// </summary>
	private enum ToggleButtonStates { Closed = 0, Open = 1 }
	/// <summary>
	/// In-app purchase object; OnEnable assigns its success and restore callbacks, so purchase and
	/// restore results reach onPurchaseSuccess and onPurchaseRestored.
	/// </summary>
	public Sdkbox.IAP obj;
	public AudioClip CashSound;
	/// <summary>
	/// Found by name in Awake; its Store supplies the leaderboard, ad and store URL strings that
	/// Awake copies into PlayerPrefs.
	/// </summary>
	public GameObject Loadsetup;
	Store storein;

	/// <summary>
	/// Each screen is shown with alpha 1 and hidden with alpha 0; navigation handlers swap these
	/// values in pairs instead of activating or deactivating objects.
	/// </summary>
	public UIPanel MainMenu;
	public UIPanel Settings;
	public UIPanel CarSelection;
	public UIPanel LevelSelection;
	public UIPanel BuyCashSelection;
	public UIPanel ratePopup;
	public UIPanel GameMode;
	public UIPanel RewardsScreen;
    public UIPanel DifficultySelection;
    public UIPanel quitPanel;
	public UIPanel restoredpopup;
	/// <summary>
	/// Launch counter loaded from "gameLaunch" in Start.
	/// </summary>
	private int rateCount;
	/// <summary>
	/// While true, Update calls dayCheck every frame so the reward countdown label stays current.
	/// </summary>
	public bool RewardOpen;
	public UIPanel Background;
	public UI2DSprite Facebook;
	public UI2DSprite Rating;
	public UI2DSprite NoAds;
	public UI2DSprite Restore;
    /// <summary>
    /// Rest positions are captured once in Start by SaveMoreButtonsPositions; OnMoreButtonsClick
    /// uses the y values of RatingsPosition, NoAdsPosition and RestorePosition as targets when the
    /// menu expands.
    /// </summary>
    public Vector3 FacbookPosition;
	public Vector3 RatingsPosition;
	public Vector3 NoAdsPosition;
    public Vector3 RestorePosition;
    public Vector3 FacebookPosition;
	public Vector3 ratings2;
	/// <summary>
	/// Whether the more-buttons menu is expanded; each OnMoreButtonsClick call flips it.
	/// </summary>
	private ToggleButtonStates morebuttonstate = ToggleButtonStates.Closed;
	/// <summary>
	/// The toggle states are loaded by SetPreferences and saved back as strings only by
	/// OnSettingsBackClick. Sound drives AudioListener.volume and music drives the first
	/// AudioSource's volume.
	/// </summary>
	private ToggleButtonStates soundstate;
	private ToggleButtonStates musicstate;
	private ToggleButtonStates tiltcontrolstate;
	private ToggleButtonStates replaystate;
	public UI2DSprite sound;
	public UI2DSprite replay;
	public UI2DSprite music;
	public UI2DSprite control01;
	public UI2DSprite control02;
	/// <summary>
	/// Five day sprites; dayCheck turns the current streak day white, and day five and every later
	/// day share the last sprite.
	/// </summary>
	public UI2DSprite[] DayRewards;
	public UI2DSprite MoreButtons;
	public UI2DSprite selectedCar;
	/// <summary>
	/// Paint variants of the current car, loaded from the Resources folder named "0" plus the car
	/// number; currentColor indexes this array.
	/// </summary>
	public Sprite[] carTextures;
	public int currentColor;
	/// <summary>
	/// Which stat the pending upgrade popup buys: 1 speed, 2 handling, 3 braking. The upgrade
	/// methods set it and popup2YesClicked resets it to 0 after a purchase.
	/// </summary>
	public int powerUpSelected;
    /// <summary>
    /// One-based car number; arrays taken from Shared.Instance are indexed with currentCar - 1.
    /// </summary>
    public int currentCar;
	/// <summary>
	/// First paint sprite of each car; Start fills eight entries, so the inspector array needs at
	/// least eight slots.
	/// </summary>
	public Sprite[] cars;
	/// <summary>
	/// Upper bound when cycling cars in onCarChangeLeft and onCarChangeRight; cars above it cannot
	/// be reached from the browser.
	/// </summary>
	public int AracSayisi = 4;
	public UIPanel loadingPanel;
	public UILabel cashAmount;
	public UILabel cashAmtLevel;
	public UILabel cashAmtShop;
	public UILabel cashAmtMode;
    public UILabel cashAmtDifficulty;
    public UILabel RewardTimeLeft;
	public UIPanel carLock;
	public UIButton nextBt;
	public UILabel carLockLabel;
	/// <summary>
	/// Three segments per stat, index 0 to 2, filled by carPowerUps; fillAmount is a fraction from
	/// 0 to 1.
	/// </summary>
	public UISprite[] speedBar;
	public UISprite[] handlingBar;
	public UISprite[] brakingBar;
	public UILabel powerUpLabel1;
	public UILabel powerUpLabel2;
	public UILabel powerUpLabel3;
	public UIButton powerUp1Bt;
	public UIButton powerUp2Bt;
	public UIButton powerUp3Bt;
    public UIPanel popupInapp;
    public UIButton inAppYes;
    public UIButton inAppNo;
    private int purchaseType = 0;
    public UI2DSprite unlockAll;
	public UIButton adsButton;
    public UIButton unlockBt;
    public UIButton multiplierBt;
    public UI2DSprite level2Locked;
    public UI2DSprite level3Locked;
    public UI2DSprite DifficultyHardLocked;
    public UI2DSprite DifficultyInsaneLocked;
    /// <summary>
    /// Awake overwrites this with every AudioSource on this GameObject, and only the first one is
    /// used, as the music source.
    /// </summary>
    public AudioSource[] audio;
	private AudioSource audioS;
	public UI2DSprite bg;
	Shared _Shared;
    public UIPanel popupLevel;
    public UIPanel popupDifficulty;
    /// <summary>
    /// Remembers which level the unlock popup is asking about, so onLevelPopupYes knows the price:
    /// level 2 costs 5000 and level 3 costs 10000.
    /// </summary>
    int levelNum = 0;
    /// <summary>
    /// Same role for difficulty: 2 is Hard at 5000, 3 is Insane at 10000.
    /// </summary>
    int DifficultyNum = 0;
    /// <summary>
    /// Only the level unlock paths set this when they send the player to the cash shop, so
    /// OnBuyCashBackClick can return to level selection instead of car selection.
    /// </summary>
    bool isFromLevelSelection = false;
	/// <summary>
	/// Confirmation popup for buying the shown car or paint; popup2 confirms the next upgrade tier.
	/// </summary>
	public UIPanel popup;
	public UIPanel popup2;

	static Action<bool> gn;

    /// <summary>
    /// Shows the Chartboost more-apps page; the dismiss and close handlers below cache it again so
    /// the next click has content ready.
    /// </summary>
    public void onMoreGamesClick()
    {
        Chartboost.showMoreApps(CBLocation.Default);
    }

    /// <summary>
    /// Subscribed in OnEnable; a failure to load is ignored.
    /// </summary>
    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {

    }
    void didDismissMoreApps(CBLocation location)
    {
        Chartboost.cacheMoreApps(CBLocation.Default);
    }

    void didCloseMoreApps(CBLocation location)
    {
        Chartboost.cacheMoreApps(CBLocation.Default);
    }

    /// <summary>
    /// The product name also serves as the cash amount: the default case of onPurchaseSuccess
    /// parses it with float.Parse, so this purchase adds 25000 to currency.
    /// </summary>
    public void on25000Click()
    {
        obj.purchase("25000");
    }
    public void on60000Click()
    {
        obj.purchase("60000");
    }
    public void on120000Click()
    {
        obj.purchase("120000");
    }
    public void on250000Click()
    {
        obj.purchase("250000");
    }
    public void on400000Click()
    {
        obj.purchase("400000");
    }
    /// <summary>
    /// On success, onPurchaseSuccess sets every car's lock value to "0".
    /// </summary>
    public void onUnlockAllClick()
    {
        obj.purchase("unlock");
    }
    public void onAdsPurchase()
    {
        obj.purchase("noads");
    }
    public void onPurchaseClose()
    {
        popupInapp.alpha = 0f;
    }
    /// <summary>
    /// Same panel swap that the Escape key performs in Update.
    /// </summary>
    public void quitBtn()
    {
        quitPanel.alpha = 1f;
        MainMenu.alpha = 0f;
    }
    public void quitYesBtn()
    {
        Application.Quit();
    }
    public void quitNoBtn()
    {
        quitPanel.alpha = 0f;
        MainMenu.alpha = 1f;
    }
    /// <summary>
    /// On success, the "multiplier" flag is saved to PlayerPrefs and this button is disabled.
    /// </summary>
    public void onMultiplierPurchase()
    {
        obj.purchase("multiplier");
    }
    /// <summary>
    /// Restored products arrive in onPurchaseRestored, which replays only the unlock, noads and
    /// multiplier products.
    /// </summary>
    public void onRestore()
    {
        obj.restore();
    }
    /// <summary>
    /// Calls dayCheck at once so the countdown and highlight appear without waiting a frame;
    /// RewardOpen then keeps them refreshing from Update.
    /// </summary>
    public void OpenDailyRewards()
    {
        RewardsScreen.alpha = 1;
		RewardOpen = true;
		dayCheck();
    }
    public void CloseDailyRewards()
    {
		RewardOpen = false;
        RewardsScreen.alpha = 0;
    }


/// <summary>
/// Runs before Start: copies Store settings into PlayerPrefs, sizes the car preview for the screen,
/// restores the toggle states and audio, and signs in to Google Play Games. If GameObject.Find does
/// not locate DoNotEdit, it returns null and the GetComponent call throws.
/// </summary>
void Awake()
        {
			Loadsetup = GameObject.Find("DoNotEdit");
			storein = Loadsetup.GetComponent<Store>();
		// Hides the restore notice in case the scene left it visible.
		if (restoredpopup.alpha == 1) {
			restoredpopup.alpha = 0f ;
		}
		// Copied into PlayerPrefs so other code can read these values by key; onLeaderBoard reads
		// AndroidLeaderboard1 and rateYes reads AndroidURL.
		PlayerPrefs.SetString ("IOSLeaderboard1", storein.IOSLeaderboard1);
		PlayerPrefs.SetString ("IOSLeaderboard2", storein.IOSLeaderboard2);
		PlayerPrefs.SetString ("IOSLeaderboard3", storein.IOSLeaderboard3);
		PlayerPrefs.SetString ("AndroidLeaderboard1", storein.AndroidLeaderboard1);
		PlayerPrefs.SetString ("AndroidLeaderboard2", storein.AndroidLeaderboard2);
		PlayerPrefs.SetString ("AndroidLeaderboard3", storein.AndroidLeaderboard3);
		PlayerPrefs.SetString ("GoogleAdsIOS",storein.GoogleAdsIOS);
		PlayerPrefs.SetString ("GoogleAdsAndroid",storein.GoogleAdsAndroid);
		PlayerPrefs.SetString ("IOSURL",storein.IOSURL);
		PlayerPrefs.SetString ("AndroidURL",storein.AndroidURL);
		PlayerPrefs.Save ();
		// Keeps the purchase object from being destroyed when a new scene loads.
		DontDestroyOnLoad(obj);
		// Defaults replay to on for a first run; if the saved Replay string says off, the check
		// further down sets it to 0.
		if (!PlayerPrefs.HasKey("ReplayState"))
            PlayerPrefs.SetInt("ReplayState", 1);
        // Screens with a diagonal above 6.5 inches get a different set of anchor offsets for the
        // car preview sprite.
        if (DeviceDiagonalSizeInInches() > 6.5f){
            Debug.Log("tablet ");
            selectedCar.leftAnchor.absolute = -101;
            selectedCar.rightAnchor.absolute = 198;
            selectedCar.bottomAnchor.absolute = -301;
            selectedCar.topAnchor.absolute = 207;
        }
        else{
            selectedCar.leftAnchor.absolute = -113;
            selectedCar.rightAnchor.absolute = 216;
            selectedCar.bottomAnchor.absolute = -310;
            selectedCar.topAnchor.absolute = 255;
        }
		Chartboost.cacheMoreApps (CBLocation.Default);
		morebuttonstate = ToggleButtonStates.Closed;
		// SetPreferences must run before the volume checks below, because it sets the soundstate,
		// musicstate and replaystate they read.
		SetPreferences ();
		audio = GetComponents<AudioSource>();
		audioS = audio[0];
		audioS.Play();
		// Keeps the music volume separate from AudioListener.volume, which the sound toggle sets
		// to 0 or 1.
		audioS.ignoreListenerVolume = true;
		if(musicstate == ToggleButtonStates.Closed)
			audioS.volume = 0;
		if(soundstate == ToggleButtonStates.Closed)
			AudioListener.volume = 0;
		
		if(replaystate == ToggleButtonStates.Closed){
		    PlayerPrefs.SetInt("ReplayState", 0);
		}

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
            Builder().Build();

        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // The sign-in result is only logged; nothing else waits on it.
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }


    /// <summary>
    /// Converts pixels to inches by dividing by Screen.dpi, then applies Pythagoras. For example,
    /// 1080 by 1920 at 440 dpi is about 2.45 by 4.36 inches, giving roughly 5.0 inches. If
    /// Screen.dpi reports 0, the float divisions give infinity, so Awake takes the branch for
    /// screens above 6.5 inches.
    /// </summary>
    public static float DeviceDiagonalSizeInInches()
    {
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        Debug.Log("Getting device inches: " + diagonalInches);
        return diagonalInches;
    }



	/// <summary>
	/// Runs after Awake: settles any daily reward, loads score, unlock data and car stats from
	/// Shared.Instance, then restores the saved car, its lock display, its power-up bars and the
	/// launch counter.
	/// </summary>
	void Start () {
		
        RewardOpen = false;
        dayCheck();
        Shared.Instance.LoadScore();
        // All five cash labels show the same value, and every later change to currency rewrites
        // all five.
        cashAmount.text = Shared.Instance.currency.ToString();
        cashAmtLevel.text = Shared.Instance.currency.ToString();
        cashAmtShop.text = Shared.Instance.currency.ToString();
        cashAmtMode.text = Shared.Instance.currency.ToString();
        cashAmtDifficulty.text = Shared.Instance.currency.ToString();
        Shared.Instance.LoadData ();
        loadingPanel.alpha = 0;
        Shared.Instance.LoadCarVelocity ();
		Shared.Instance.LoadCarHandling ();
		Shared.Instance.LoadCarBraking ();
		// The saved value looks like "03", and parsing it gives 3.
		int.TryParse (PlayerPrefs.GetString ("SelectedCar", "01"), out currentCar);
        currentCar = int.Parse(PlayerPrefs.GetString("SelectedCar", "01"));

        // The folder name is "0" plus the car number, so car 3 loads every sprite under the
        // Resources folder 03.
        carTextures = Resources.LoadAll<Sprite>("0" + currentCar);
        if (Shared.Instance.isRemoveAdsDone() == 1)
        {
			adsButton.enabled = false;
        }
        // Paint always starts at index 0 here.
        currentColor = 0;
		// Loads this car's paint lock values into Shared.Instance.carColor; the lock check below
		// indexes them with currentColor.
		Shared.Instance.loadCarColor (currentCar.ToString());
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        // carPowerUps indexes carsStructure by car, so it has to run after the structure is
        // loaded.
        carsStructure = Shared.Instance.loadPowerUps (carsStructure);
		carPowerUps ();

		// The car lock wins: a locked car shows its car price and disables Next and all three
		// upgrade buttons. Only an unlocked car falls through to the paint check, which disables
		// Next but leaves the upgrade buttons as carPowerUps set them.
		if (float.Parse(Shared.Instance.carLocked [currentCar - 1]) > 0 ) {
			carLock.alpha = 1 ;
			nextBt.enabled = false;
			carLockLabel.text = Shared.Instance.carLocked[currentCar-1];
			powerUp1Bt.enabled = false;
			powerUp2Bt.enabled = false;
			powerUp3Bt.enabled = false;
		}
		else if (float.Parse(Shared.Instance.carColor[currentColor]) > 0) {
			carLock.alpha = 1 ;
			nextBt.enabled = false;
			carLockLabel.text = Shared.Instance.carColor[currentColor];
		} else {
			carLock.alpha = 0 ;
			nextBt.enabled = true;
		}
		
		
		// Positions are saved while the buttons still sit where the scene placed them, before any
		// tween in OnMoreButtonsClick moves them.
		SaveMoreButtonsPositions ();
		// Starts the more-buttons menu collapsed, matching morebuttonstate Closed from Awake.
		ScaleMoreButtons ();

		cars [0] = Resources.Load<Sprite>("01/01");
		cars [1] = Resources.Load<Sprite>("02/01");
		cars [2] = Resources.Load<Sprite>("03/01");
		cars [3] = Resources.Load<Sprite>("04/01");
		cars [4] = Resources.Load<Sprite>("05/01");
		cars [5] = Resources.Load<Sprite>("06/01");
		cars [6] = Resources.Load<Sprite>("07/01");
		cars [7] = Resources.Load<Sprite>("08/01");

		// Set last, so the preview shows the paint from the carTextures loaded for the saved car.
		selectedCar.sprite2D = carTextures[currentColor];


		Chartboost.cacheInterstitial (CBLocation.Default);
		

		// Stored 0 becomes 1 and is saved as 1; stored 1 becomes 2 and is saved back as 0.
		rateCount = PlayerPrefs.GetInt ("gameLaunch", 0);
		rateCount ++;

		if (rateCount >= 2) {
			PlayerPrefs.SetInt("gameLaunch" , 0);
		} else {
			PlayerPrefs.SetInt("gameLaunch" , rateCount);
		}
        // The lock flags default to "yes", so a fresh install shows level 2, level 3, Hard and
        // Insane as locked; onLevelPopupYes and onDifficultyPopupYes write "no".
        if (PlayerPrefs.GetString("level2", "yes") == "yes")
            level2Locked.alpha = 1;
        else
            level2Locked.alpha = 0;

        if (PlayerPrefs.GetString("level3", "yes") == "yes")
            level3Locked.alpha = 1;
        else
            level3Locked.alpha = 0;

        if (PlayerPrefs.GetString("DifficultyHard", "yes") == "yes")
            DifficultyHardLocked.alpha = 1;
        else
            DifficultyHardLocked.alpha = 0;

        if (PlayerPrefs.GetString("DifficultyInsane", "yes") == "yes")
            DifficultyInsaneLocked.alpha = 1;
        else
            DifficultyInsaneLocked.alpha = 0;

		Chartboost.cacheMoreApps (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
    }

    /// <summary>
    /// Logs whether sign-in succeeded.
    /// </summary>
    void ProcessAuthentication(bool success)
    {
			if (success) {
					Debug.Log("Authenticated, checking achievements");
			}
			else {
					Debug.Log("Failed to authenticate");
			}
    }

    /// <summary>
    /// Subscribes the Chartboost handlers and assigns the IAP callbacks; OnDisable removes the
    /// Chartboost handlers and leaves the IAP callbacks assigned.
    /// </summary>
    void OnEnable()
    {
		// Listen to all impression-related events
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		obj.onSuccess = onPurchaseSuccess;
		obj.onRestored = onPurchaseRestored;
    }

	/// <summary>
	/// Dispatches on product name: unlock, noads and multiplier set permanent flags, and any other
	/// name is read as a cash amount. A name that is not a number makes float.Parse throw a
	/// FormatException.
	/// </summary>
	void onPurchaseSuccess(Sdkbox.Product product)
	{
		switch (product.name) {
		case "unlock":
			// Reloads the saved car data first, so StoreData writes the whole array with every
			// entry set to "0".
			Shared.Instance.LoadData ();
			for (int i = 0; i < Shared.Instance.carLocked.Length; i++) {
				Shared.Instance.carLocked [i] = "0";
			}
			Shared.Instance.StoreData ();
			break;
		case "noads":
			PlayerPrefs.SetInt ("noads", 1);
			adsButton.enabled = false;
			break;
		case "multiplier":
			PlayerPrefs.SetInt ("multiplier", 1);
			multiplierBt.enabled = false;
			break;
		default:
			// For example, buying "60000" with 1500 in hand leaves 61500.
			Shared.Instance.currency += float.Parse (product.name);
			Shared.Instance.SaveScore ();
			cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
			break;
		}
	}

	/// <summary>
	/// Only the three one-time products are replayed and followed by the restore notice; restored
	/// cash packs fall through and add nothing.
	/// </summary>
	void onPurchaseRestored(Sdkbox.Product product)
	{
		if (product.name == "unlock" || product.name == "noads" || product.name == "multiplier") {
			onPurchaseSuccess (product);
			restoredpopup.alpha = 1;
		}
	}

    /// <summary>
    /// Grants a fixed 1000 whatever the reward argument says.
    /// </summary>
    public void didCompleteRewardedVideo(CBLocation location, int reward){
		Shared.Instance.currency += 1000;
		Shared.Instance.SaveScore();
		cashAmount.text = cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = Shared.Instance.currency.ToString();

    }

    /// <summary>
    /// Removes the handlers OnEnable added, so a disabled menu no longer receives Chartboost
    /// callbacks.
    /// </summary>
    void OnDisable()
    {
		// Remove event handlers
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
    }

    /// <summary>
    /// The cast only holds once Awake has called PlayGamesPlatform.Activate; the leaderboard id is
    /// the Android one that Awake copied into PlayerPrefs.
    /// </summary>
    public void onLeaderBoard()
    {

    string LEADERBOARD_ID = PlayerPrefs.GetString("AndroidLeaderboard1");
    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LEADERBOARD_ID);
    }

    public void showRewardVideo(){
		Chartboost.showRewardedVideo (CBLocation.Default);
    }

    void OnApplicationPause(bool pauseStatus)
    {
	}

    /// <summary>
    /// Opens the AndroidURL stored in Awake whatever the platform.
    /// </summary>
    public void rateYes()
    {
        string androidUrl = PlayerPrefs.GetString("AndroidURL");
        Application.OpenURL (androidUrl);
    }

    public void rateNo()
    {
        ratePopup.alpha = 0;
    }

    /// <summary>
    /// Rebuilds the three-segment speed, braking and handling bars for currentCar from a base for
    /// each car, adds the bonus for bought tiers, and sets each upgrade label to the next tier
    /// price or MAX. For car 2 with speed tier 0 bought, each speed segment starts at 0.1 + 0.3 =
    /// 0.4, and the tier-1 branch adds 0.2, giving 0.6 in all three.
    /// </summary>
    public void  carPowerUps()
    {
		// A currentCar outside 1 to 8 matches no case and leaves the bars as they were before the
		// tier bonuses are added.
		switch (currentCar)
		{
		case 1:
			
			// Every segment is first reset to 0.1, so repeated calls do not pile up, and then the
			// car's base amounts are added.
			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.1f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.2f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.4f;
			}
		break;
		case 2:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.3f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.2f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.4f;
			}
			
			break;
		case 3:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.3f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.4f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.3f;
			}
			
			break;
			
		case 4:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.4f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.5f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.3f;
			}
			
			break;
		case 5:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.4f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.4f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.5f;
			}
			
			break;
		case 6:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.5f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.5f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.4f;
			}
			
			break;
		case 7:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.5f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.5f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.5f;
			}
			
			break;
		case 8:

			for (int i = 0; i < 3; i++) {
				if (i == 1) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 0) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				} else if (i == 2) {
					speedBar[i].fillAmount = 0.1f;
					brakingBar[i].fillAmount = 0.1f;
					handlingBar[i].fillAmount = 0.1f;
				}
				speedBar [i].fillAmount = speedBar [i].fillAmount + 0.5f;
				brakingBar [i].fillAmount = brakingBar [i].fillAmount + 0.5f;
				handlingBar [i].fillAmount = handlingBar [i].fillAmount + 0.5f;
			}
			
			break;
		}
		


		// Tiers are checked in order. Tier 0 unpaid means nothing is bought yet. Tier 1 unpaid
		// means one is bought, adding 0.2 to all segments. Tier 2 unpaid means two are bought,
		// adding 0.3 and 0.2 to the upper segments. All paid shows MAX, adds 0.4 to the last
		// segment and disables the button.
		if (float.Parse(carsStructure [currentCar - 1]["powerup1"][0]) > 0) {
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			// The label shows the price of the next tier to buy.
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][0];
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup1"][1]) > 0) 
		{
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][1];
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			speedBar [0].fillAmount = speedBar [0].fillAmount + 0.2f;
			speedBar [1].fillAmount = speedBar [1].fillAmount + 0.2f;
			speedBar [2].fillAmount = speedBar [2].fillAmount + 0.2f;
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup1"][2]) > 0) 
		{
			powerUpLabel1.text = carsStructure[currentCar - 1]["powerup1"][2];
			powerUp1Bt.enabled = true;
			powerUp1Bt.isEnabled = true;
			speedBar [1].fillAmount = speedBar [1].fillAmount + 0.3f;
			speedBar [2].fillAmount = speedBar [2].fillAmount + 0.2f;
		}
		else {
			powerUpLabel1.text = "MAX";
			speedBar [2].fillAmount = speedBar [2].fillAmount + 0.4f;
			powerUp1Bt.enabled = false;
			powerUp1Bt.isEnabled = false;
		}
		

		// Same tier logic as powerup1, applied to handlingBar and the second button.
		if (float.Parse(carsStructure [currentCar - 1]["powerup2"][0]) > 0) {
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][0];
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup2"][1]) > 0) 
		{
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][1];
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			handlingBar [0].fillAmount = handlingBar [0].fillAmount + 0.2f;
			handlingBar [1].fillAmount = handlingBar [1].fillAmount + 0.2f;
			handlingBar [2].fillAmount = handlingBar [2].fillAmount + 0.2f;
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup2"][2]) > 0) 
		{
			powerUpLabel2.text = carsStructure[currentCar - 1]["powerup2"][2];
			powerUp2Bt.enabled = true;
			powerUp2Bt.isEnabled = true;
			handlingBar [1].fillAmount = handlingBar [1].fillAmount + 0.3f;
			handlingBar [2].fillAmount = handlingBar [2].fillAmount + 0.2f;
		}
		else {
			powerUpLabel2.text = "MAX";
			handlingBar [2].fillAmount = handlingBar [2].fillAmount + 0.4f;
			powerUp2Bt.enabled = false;
			powerUp2Bt.isEnabled = false;
		}
		


		// Same tier logic again, applied to brakingBar and the third button.
		if (float.Parse(carsStructure [currentCar - 1]["powerup3"][0]) > 0) {
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][0];
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup3"][1]) > 0) 
		{
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][1];
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			brakingBar [0].fillAmount = brakingBar [0].fillAmount + 0.2f;
			brakingBar [1].fillAmount = brakingBar [1].fillAmount + 0.2f;
			brakingBar [2].fillAmount = brakingBar [2].fillAmount + 0.2f;
		}
		else if (float.Parse(carsStructure [currentCar - 1]["powerup3"][2]) > 0) 
		{
			powerUpLabel3.text = carsStructure[currentCar - 1]["powerup3"][2];
			powerUp3Bt.enabled = true;
			powerUp3Bt.isEnabled = true;
			brakingBar [1].fillAmount = brakingBar [1].fillAmount + 0.3f;
			brakingBar [2].fillAmount = brakingBar [2].fillAmount + 0.2f;
		}
		else {
			powerUpLabel3.text = "MAX";
			brakingBar [2].fillAmount = brakingBar [2].fillAmount + 0.4f;
			powerUp3Bt.enabled = false;
			powerUp3Bt.isEnabled = false;
		}
		
	}



    /// <summary>
    /// Must run before the first expansion, since OnMoreButtonsClick builds its targets from these
    /// saved values.
    /// </summary>
    public void SaveMoreButtonsPositions()
    {
        FacbookPosition = Facebook.transform.localPosition;
		RatingsPosition = Rating.transform.localPosition;
		NoAdsPosition = NoAds.transform.localPosition;
        RestorePosition = Restore.transform.localPosition;
	}




	/// <summary>
	/// Reads the four toggles from PlayerPrefs, defaulting to on and tilt, and snaps each indicator
	/// sprite to full or zero scale with a zero-length tween. Volumes are not touched here; Awake
	/// applies them after this call.
	/// </summary>
	public void SetPreferences()
	{
		soundstate = (PlayerPrefs.GetString("Sound", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
        replaystate = (PlayerPrefs.GetString("Replay", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
        musicstate = (PlayerPrefs.GetString("Music", "ON").Equals("ON")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		// Any saved Controller value other than "isTilt" counts as the analog choice.
		tiltcontrolstate = (PlayerPrefs.GetString("Controller", "isTilt").Equals("isTilt")) ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		if (soundstate == ToggleButtonStates.Closed)
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
		else
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
        if (replaystate == ToggleButtonStates.Closed)
        {
            TweenScale.Begin(replay.gameObject, 0f, Vector3.zero);
        }
        else
        {
            TweenScale.Begin(replay.gameObject, 0f, Vector3.one);
        }

        if (musicstate == ToggleButtonStates.Closed)
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
		else
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);

		// Exactly one control indicator is visible: control01 for tilt, control02 otherwise.
		if (tiltcontrolstate == ToggleButtonStates.Open) {
			TweenScale.Begin (control01.gameObject, 0f, Vector3.one);
			TweenScale.Begin (control02.gameObject, 0f, Vector3.zero);
		} else {
			TweenScale.Begin (control01.gameObject, 0f, Vector3.zero);
			TweenScale.Begin (control02.gameObject, 0f, Vector3.one);
		}
	}
	
	/// <summary>
	/// Zero-length tweens hide the four extra buttons at once.
	/// </summary>
	public void ScaleMoreButtons()
	{
		TweenScale.Begin(Facebook.gameObject, 0f, Vector3.zero);
		TweenScale.Begin(Rating.gameObject, 0f, Vector3.zero);
		TweenScale.Begin(NoAds.gameObject, 0f, Vector3.zero);
		TweenScale.Begin(Restore.gameObject, 0f, Vector3.zero);
	}

    /// <summary>
    /// Re-applies the sound, replay and music indicators; the control indicators stay as
    /// SetPreferences or the control buttons left them.
    /// </summary>
    public void OnSettingsClick()
    {
        MainMenu.alpha = 0;
        Settings.alpha = 1;
		if (soundstate == ToggleButtonStates.Closed)
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
		else
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
        if (replaystate == ToggleButtonStates.Closed)
        {
            TweenScale.Begin(replay.gameObject, 0f, Vector3.zero);
        }
        else
        {
            TweenScale.Begin(replay.gameObject, 0f, Vector3.one);
        }

        if (musicstate == ToggleButtonStates.Closed)
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
		else
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);
	}
	
	/// <summary>
	/// Toggle states are saved as strings only here. Leaving settings any other way leaves the
	/// saved strings unchanged, while ReplayState was already written by OnSettingsReplayClick.
	/// </summary>
	public void OnSettingsBackClick()
    {
        Settings.alpha = 0 ;
        MainMenu.alpha = 1;
		PlayerPrefs.SetString("Sound",(soundstate == ToggleButtonStates.Open) ? "ON" : "OFF");
        PlayerPrefs.SetString("Replay", (replaystate == ToggleButtonStates.Open) ? "ON" : "OFF");
        PlayerPrefs.SetString("Music", (musicstate == ToggleButtonStates.Open) ? "ON" : "OFF");
        PlayerPrefs.SetString("Controller", (tiltcontrolstate == ToggleButtonStates.Open) ? "isTilt" : "isAnalog");
    }
	
	/// <summary>
	/// Collapsing shrinks the four buttons into the MoreButtons position and rotates the toggle to
	/// 360 degrees. Expanding grows them, moves each to the MoreButtons x with its saved y, places
	/// Facebook 93 units above the saved Rating y, and rotates the toggle to 180.
	/// </summary>
	public void OnMoreButtonsClick()
	{
		if (morebuttonstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(Facebook.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			TweenScale.Begin(Rating.gameObject, MoreButtonsTransitionTime, Vector3.zero);
			TweenScale.Begin(NoAds.gameObject, MoreButtonsTransitionTime, Vector3.zero);
            TweenScale.Begin(Restore.gameObject, MoreButtonsTransitionTime, Vector3.zero);

            TweenPosition.Begin(Facebook.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
			TweenPosition.Begin(Rating.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
			TweenPosition.Begin(NoAds.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);
            TweenPosition.Begin(Restore.gameObject, MoreButtonsTransitionTime, MoreButtons.transform.localPosition);

            TweenRotation.Begin(MoreButtons.gameObject, MoreButtonsTransitionTime, Quaternion.Euler(new Vector3(0, 0, 360)));
			morebuttonstate = ToggleButtonStates.Closed ;
			Rating.leftAnchor.absolute = 29;
			Rating.rightAnchor.absolute = 111 ;
		}
		else
		{
			// Vector3 built with two arguments gets z = 0.
			Vector3 ratings = new Vector3(MoreButtons.transform.localPosition.x, RatingsPosition.y);
			Vector3 noads = new Vector3(MoreButtons.transform.localPosition.x, NoAdsPosition.y);
            Vector3 restore = new Vector3(MoreButtons.transform.localPosition.x, RestorePosition.y);

            Vector3 facebook = new Vector3(MoreButtons.transform.localPosition.x, RatingsPosition.y + 93);

			TweenScale.Begin(Facebook.gameObject, MoreButtonsTransitionTime, Vector3.one);
			TweenScale.Begin(Rating.gameObject, MoreButtonsTransitionTime, Vector3.one);
			TweenScale.Begin(NoAds.gameObject, MoreButtonsTransitionTime, Vector3.one);
            TweenScale.Begin(Restore.gameObject, MoreButtonsTransitionTime, Vector3.one);

            TweenPosition.Begin(Facebook.gameObject, MoreButtonsTransitionTime, facebook);
			TweenPosition.Begin(Rating.gameObject, MoreButtonsTransitionTime, ratings);
			TweenPosition.Begin(NoAds.gameObject, MoreButtonsTransitionTime, noads);
            TweenPosition.Begin(Restore.gameObject, MoreButtonsTransitionTime, restore);

            TweenRotation.Begin(MoreButtons.gameObject, MoreButtonsTransitionTime, Quaternion.Euler(new Vector3(0, 0, 180)));
			morebuttonstate = ToggleButtonStates.Open ;
		}
	}

    /// <summary>
    /// Applies the change at once through AudioListener.volume; the Sound string is only saved by
    /// OnSettingsBackClick.
    /// </summary>
    public void OnSettingsSoundClick()
	{
		if (soundstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.zero);
			soundstate = ToggleButtonStates.Closed ;
			AudioListener.volume = 0;
		}
		else
		{
			TweenScale.Begin(sound.gameObject, 0f, Vector3.one);
			soundstate = ToggleButtonStates.Open ;
			AudioListener.volume = 1;
		}
	}
    /// <summary>
    /// Unlike the other toggles, this writes the ReplayState int at once on every click.
    /// </summary>
    public void OnSettingsReplayClick()
	{
		if (replaystate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(replay.gameObject, 0f, Vector3.zero);
			replaystate = ToggleButtonStates.Closed ;
            PlayerPrefs.SetInt("ReplayState", 0);
		}
		else
		{
			TweenScale.Begin(replay.gameObject, 0f, Vector3.one);
			replaystate = ToggleButtonStates.Open ;
            PlayerPrefs.SetInt("ReplayState", 1);
        }
	}
    /// <summary>
    /// Changes only the first AudioSource's volume, which Awake set to ignore the listener volume,
    /// so music and sound stay independent.
    /// </summary>
    public void OnSettingsMusicClick()
	{
		if (musicstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.zero);
			musicstate = ToggleButtonStates.Closed ;
			audioS.volume = 0;
		}
		else
		{
			TweenScale.Begin(music.gameObject, 0f, Vector3.one);
			musicstate = ToggleButtonStates.Open ;
			audioS.volume = 1;
		}
	}
    /// <summary>
    /// Selects tilt; clicking while tilt is already chosen does nothing, so the two control buttons
    /// act as a radio pair.
    /// </summary>
    public void OnSettingsControl01Click()
	{
		if (tiltcontrolstate == ToggleButtonStates.Closed)
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.one);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.zero);
			tiltcontrolstate = ToggleButtonStates.Open;
		}
	}
	
	public void OnSettingsControl02Click()
	{
		if (tiltcontrolstate == ToggleButtonStates.Open)
		{
			TweenScale.Begin(control01.gameObject, 0f, Vector3.zero);
			TweenScale.Begin(control02.gameObject, 0f, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;
		}
	}
    /// <summary>
    /// The navigation handlers below only swap panel alphas, in the order main menu, car selection,
    /// game mode, difficulty, level.
    /// </summary>
    public void OnRaceClick()
    {
        MainMenu.alpha = 0;
        CarSelection.alpha = 1;
    }
    public void OnCarSelectionBackClick()
    {
        MainMenu.alpha = 1;
        CarSelection.alpha = 0;
    }
	public void OnCarSelectionNextClick()
    {
        CarSelection.alpha = 0;
		GameMode.alpha = 1;
    }
	public void OnGameModeBack()
	{
		CarSelection.alpha = 1;
		GameMode.alpha = 0;
	}
	/// <summary>
	/// Stores mode 1 on Shared.Instance.mode before moving to difficulty selection; GameMode2 to
	/// GameMode4 differ only in the number.
	/// </summary>
	public void GameMode1()
    {
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 1;
    }
	public void GameMode2()
    {
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 2;
    }
	public void GameMode3()
    {
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 3;
    }

	public void GameMode4()
    {
		DifficultySelection.alpha = 1;
		GameMode.alpha = 0;
		Shared.Instance.mode = 4;
    }
    public void OnLevelSelectionBackClick()
    {
        LevelSelection.alpha = 0;
        DifficultySelection.alpha = 1;
    }
    public void OnDifficultySelectionBackClick()
    {
        DifficultySelection.alpha = 0;
        GameMode.alpha = 1;
    }
    /// <summary>
    /// Level 1 is always open: sets env "01", shows the loading panel and loads scene index 1
    /// asynchronously. Setting timeScale to 1 first means the loaded scene does not start frozen if
    /// the time scale was 0.
    /// </summary>
    public void OnLevelSelectionNextClick()
    {
        Background.alpha = 0;
		LevelSelection.alpha = 0;
		Time.timeScale = 1;
		loadingPanel.alpha = 1;
		Shared.Instance.env = "01";
		Application.LoadLevelAsync(1);

    }

    /// <summary>
    /// Deducts the price for levelNum without checking the balance again; the callers only show
    /// this popup when currency was at least that price. For example, 7000 becomes 2000 when
    /// unlocking level 2.
    /// </summary>
    public void onLevelPopupYes()
    {
        if (levelNum == 2)
        {
            Shared.Instance.currency -= 5000;
            Shared.Instance.SaveScore();
            cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
            level2Locked.alpha = 0;
            PlayerPrefs.SetString("level2", "no");
        }
        else if (levelNum == 3)
        {
            Shared.Instance.currency -= 10000;
            Shared.Instance.SaveScore();
            cashAmtDifficulty.text =  cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
            level3Locked.alpha = 0;
            PlayerPrefs.SetString("level3", "no");
        }
        popupLevel.alpha = 0;
    }

    public void onLevelPopupNo()
    {
        popupLevel.alpha = 0;
    }
    /// <summary>
    /// A locked level 2 either asks to spend 5000 or, if the player has less, opens the cash shop;
    /// an unlocked level 2 loads env "02" the same way as level 1.
    /// </summary>
    public void OnLevelSelectionNextClick2()
    {
        if (PlayerPrefs.GetString("level2", "yes") == "yes")
        {
            levelNum = 2;
            if (Shared.Instance.currency >= 5000)
            {
                popupLevel.alpha = 1;
            }
            else
            {
                BuyCashSelection.alpha = 1;
                LevelSelection.alpha = 0;
                isFromLevelSelection = true;
            }
        }
        else
        {
            Background.alpha = 0;
            LevelSelection.alpha = 0;
            Time.timeScale = 1;
            loadingPanel.alpha = 1;
            Shared.Instance.env = "02";
            Application.LoadLevelAsync(1);
        }
    }
    /// <summary>
    /// Same flow as level 2 with a price of 10000 and env "03".
    /// </summary>
    public void OnLevelSelectionNextClick3()
    {
        if (PlayerPrefs.GetString("level3", "yes") == "yes")
        {
            levelNum = 3;
            if (Shared.Instance.currency >= 10000)
            {
                popupLevel.alpha = 1;
            }
            else
            {
                BuyCashSelection.alpha = 1;
                LevelSelection.alpha = 0;
                isFromLevelSelection = true;
            }
        }
        else
        {
            Background.alpha = 0;
            LevelSelection.alpha = 0;
            Time.timeScale = 1;
            loadingPanel.alpha = 1;
            Shared.Instance.env = "03";
            Application.LoadLevelAsync(1);
        }
    }

    /// <summary>
    /// Difficulty is saved as an int: 1 Normal, 2 Hard, 3 Insane.
    /// </summary>
    public void OnDifficultyNormalClick()
    {
        LevelSelection.alpha = 1;
        DifficultySelection.alpha = 0;
        PlayerPrefs.SetInt("Difficulty", 1);

    }

    /// <summary>
    /// Follows the level unlock flow through DifficultyNum and popupDifficulty. The shop path does
    /// not set isFromLevelSelection, so Back from the shop goes to car selection.
    /// </summary>
    public void OnDifficultyHardClick()
    {
        if (PlayerPrefs.GetString("DifficultyHard", "yes") == "yes")
        {
            DifficultyNum = 2;
            if (Shared.Instance.currency >= 5000)
            {
                popupDifficulty.alpha = 1;
            }
            else
            {
                BuyCashSelection.alpha = 1;
                DifficultySelection.alpha = 0;
            }
        }
        else
        {
            LevelSelection.alpha = 1;
            DifficultySelection.alpha = 0;
            PlayerPrefs.SetInt("Difficulty", 2);
        }

        }

    /// <summary>
    /// Same as Hard with a price of 10000 and a saved value of 3.
    /// </summary>
    public void OnDifficultyInsaneClick()
    {
        if (PlayerPrefs.GetString("DifficultyInsane", "yes") == "yes")
        {
            DifficultyNum = 3;
            if (Shared.Instance.currency >= 10000)
            {
                popupDifficulty.alpha = 1;
            }
            else
            {
                BuyCashSelection.alpha = 1;
                DifficultySelection.alpha = 0;
            }
        }
        else
        {
            LevelSelection.alpha = 1;
            DifficultySelection.alpha = 0;
            PlayerPrefs.SetInt("Difficulty", 3);
        }
    }

    /// <summary>
    /// Unlocking neither selects the difficulty nor leaves the screen; the player clicks the button
    /// again, which now takes the unlocked branch.
    /// </summary>
    public void onDifficultyPopupYes()
    {
        if (DifficultyNum == 2)
        {
            Shared.Instance.currency -= 5000;
            Shared.Instance.SaveScore();
            cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
            DifficultyHardLocked.alpha = 0;
            PlayerPrefs.SetString("DifficultyHard", "no");
        }
        else if (DifficultyNum == 3)
        {
            Shared.Instance.currency -= 10000;
            Shared.Instance.SaveScore();
            cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
            DifficultyInsaneLocked.alpha = 0;
            PlayerPrefs.SetString("DifficultyInsane", "no");
        }
        popupDifficulty.alpha = 0;
    }

    public void onDifficultyPopupNo()
    {
        popupDifficulty.alpha = 0;
    }

    /// <summary>
    /// Returns to whichever screen opened the shop, as recorded by isFromLevelSelection, and resets
    /// the flag.
    /// </summary>
    public void OnBuyCashBackClick()
    {
        if (isFromLevelSelection)
        {
            BuyCashSelection.alpha = 0;
            LevelSelection.alpha = 1;
            isFromLevelSelection = false;
        }
        else
        {
            BuyCashSelection.alpha = 0;
            CarSelection.alpha = 1;
        }
    }
    public void OnCarSelectionBuyCashClick()
    {
        BuyCashSelection.alpha = 1;
        CarSelection.alpha = 0;
    }
	/// <summary>
	/// Steps forward through paint variants and wraps past the last one to 0; with four sprites,
	/// index 3 moves to 0. The paint lock is only shown when the car is unlocked; for a locked car
	/// the car lock display stays in place.
	/// </summary>
	public void onCarPaintChangeLeft()
	{
						
			currentColor ++;
			if (currentColor < carTextures.Length) {
			PlayerPrefs.SetString("SelectedColor",""+currentColor);
				selectedCar.sprite2D = carTextures [currentColor];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				
			}
			else if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
			} else {
				carLock.alpha = 0 ;
				nextBt.enabled = true;
			}
			} else {
				currentColor = 0;
					PlayerPrefs.SetString("SelectedColor","0");	
				selectedCar.sprite2D = carTextures [currentColor];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				
			}
			else if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
			} else {
				carLock.alpha = 0 ;
				nextBt.enabled = true;
			}
		}
    }
	/// <summary>
	/// Steps backward and wraps from 0 to the last index, carTextures.Length - 1, with the same
	/// lock handling as the left button.
	/// </summary>
	public void onCarPaintChangeRight()
	{
		
		currentColor --;
		if (currentColor >= 0) {
			PlayerPrefs.SetString("SelectedColor",""+currentColor);
			selectedCar.sprite2D = carTextures [currentColor];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				
			}
			else if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
			} else {
				carLock.alpha = 0 ;
				nextBt.enabled = true;
			}
		} else {
			currentColor = carTextures.Length - 1;
			PlayerPrefs.SetString("SelectedColor",""+currentColor);
			selectedCar.sprite2D = carTextures [currentColor];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				
			}
			else if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
			} else {
				carLock.alpha = 0 ;
				nextBt.enabled = true;
			}
		}
	}

	/// <summary>
	/// Advances currentCar, wrapping from AracSayisi back to 1, then refreshes the bars, lock
	/// display and paint sprites. currentColor is kept, so the new car's carTextures needs more
	/// than currentColor sprites or the index throws.
	/// </summary>
	public void onCarChangeLeft()
	{
		currentCar ++;
		if (currentCar <= AracSayisi) {
			// carPowerUps runs before the lock check, so it cannot re-enable the upgrade buttons
			// of a locked car after they are disabled.
			carPowerUps ();
			selectedCar.sprite2D = cars[currentCar - 1];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar-1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}
			else {
				Shared.Instance.loadCarColor(currentCar.ToString ());
				if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
					carLock.alpha = 1 ;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0 ;
					nextBt.enabled = true;
				}
			}
			PlayerPrefs.SetString ("SelectedCar", "0" + currentCar);
				Debug.Log ("car selected " + currentCar);
			// Replaces the cars[] sprite set above with the current paint of the new car.
			carTextures = Resources.LoadAll<Sprite>("0" + currentCar);
			selectedCar.sprite2D = carTextures [currentColor];
			} else {
				currentCar = 1;
				carPowerUps ();
				if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
					carLock.alpha = 1 ;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carLocked[currentCar-1];
					powerUp1Bt.enabled = false;
					powerUp2Bt.enabled = false;
					powerUp3Bt.enabled = false;
				}
				else {
					Shared.Instance.loadCarColor (currentCar.ToString ());
					if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
						carLock.alpha = 1 ;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0 ;
						nextBt.enabled = true;
					}
				}
				carTextures = Resources.LoadAll<Sprite>("0" + currentCar);
				selectedCar.sprite2D = cars [currentCar - 1];
				selectedCar.sprite2D = carTextures [currentColor];
				PlayerPrefs.SetString("SelectedCar","0" + currentCar);
				Debug.Log ("car selected " + currentCar);
		}
		
	}
	
	/// <summary>
	/// Steps back through the cars, wrapping from 1 to AracSayisi, with the same refresh order as
	/// onCarChangeLeft.
	/// </summary>
	public void onCarChangeRight()
	{
		currentCar --;
		if (currentCar > 0) {
			carPowerUps ();
			selectedCar.sprite2D = cars[currentCar - 1];
			if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carLocked[currentCar-1];
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}
			else {
				Shared.Instance.loadCarColor(currentCar.ToString ());
				if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
					carLock.alpha = 1 ;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carColor[currentColor];
				} else {
					carLock.alpha = 0 ;
					nextBt.enabled = true;
				}
			}	
			carTextures = Resources.LoadAll<Sprite>("0" + currentCar);
			selectedCar.sprite2D = carTextures [currentColor];
			PlayerPrefs.SetString ("SelectedCar", "0" + currentCar);
				Debug.Log ("car selected " + currentCar);
			} else {
				currentCar = AracSayisi;
				carPowerUps ();
				if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0) {
					carLock.alpha = 1 ;
					nextBt.enabled = false;
					carLockLabel.text = Shared.Instance.carLocked[currentCar-1];
					powerUp1Bt.enabled = false;
					powerUp2Bt.enabled = false;
					powerUp3Bt.enabled = false;
				}
				else {
					Shared.Instance.loadCarColor (currentCar.ToString ());
					if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
						carLock.alpha = 1 ;
						nextBt.enabled = false;
						carLockLabel.text = Shared.Instance.carColor[currentColor];
					} else {
						carLock.alpha = 0 ;
						nextBt.enabled = true;
					}
				}	
				carTextures = Resources.LoadAll<Sprite>("0" + currentCar);
				selectedCar.sprite2D = cars [currentCar - 1];
				selectedCar.sprite2D = carTextures [currentColor];
				PlayerPrefs.SetString("SelectedCar","0" + currentCar);
				Debug.Log ("car selected " + currentCar);
		}
	}

	public  void carUnlockClicked()
	{
			popup.alpha = 1;
	}
	/// <summary>
	/// Buys whichever lock is showing: the car if it is locked and affordable, otherwise the
	/// current paint. Cars 1 to 3 get carPrice 0, so unlocking one of them takes no currency. For
	/// car 4 locked at 20000 with 25000 in hand, 5000 is left and any paint lock is shown next.
	/// </summary>
	public void popupYesClicked()
	{
        float carPrice = 0;
        if (currentCar > 3)
            carPrice = float.Parse(Shared.Instance.carLocked[currentCar - 1]);
        else
            carPrice = 0;
		// Reloads the paint prices for this car so carColorPrice matches the shown paint.
		Shared.Instance.loadCarColor (currentCar.ToString());
		float carColorPrice = float.Parse (Shared.Instance.carColor [currentColor]);
		if (float.Parse (Shared.Instance.carLocked [currentCar - 1]) > 0 && Shared.Instance.currency >= carPrice ) {
			Shared.Instance.carLocked [currentCar - 1] = "0";
			Shared.Instance.StoreData();
			Shared.Instance.currency -= carPrice;
			Shared.Instance.SaveScore();
			cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
			if (float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
				carLock.alpha = 1 ;
				nextBt.enabled = false;
				carLockLabel.text = Shared.Instance.carColor[currentColor];
				popup.alpha = 0;
			}else{
				nextBt.enabled = true;
				carLock.alpha = 0 ;
				popup.alpha = 0;
			}
			// Redraws the power-up bars and buttons now that the car is unlocked.
			carPowerUps();
		} else if (carPrice == 0 && Shared.Instance.currency >= carColorPrice && float.Parse (Shared.Instance.carColor [currentColor]) > 0) {
			Shared.Instance.carColor [currentColor] = "0";
			Shared.Instance.storeCarColor(currentCar.ToString());
			Shared.Instance.currency -= carColorPrice;
			Shared.Instance.SaveScore();
			cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();
			nextBt.enabled = true;
			carLock.alpha = 0 ;
			popup.alpha = 0;
		} else {
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
			popup.alpha = 0;
		}

	}
    public void Addhour()
    {
    }


	// Update is called once per frame
	void Update () {
		// Refreshes the countdown and streak every frame while the rewards screen is open.
		if (RewardOpen == true) {
			dayCheck ();
		}
		// Escape toggles between the main menu and the quit panel, but only while one of the two
		// is showing.
		if((MainMenu.alpha == 1 || quitPanel.alpha == 1) && Input.GetKeyDown (KeyCode.Escape)){
			if (quitPanel.alpha == 1) {
				quitPanel.alpha = 0;
				MainMenu.alpha = 1;
			} else {
				quitPanel.alpha = 1;
				MainMenu.alpha = 0;
			}
		}

	}

    /// <summary>
    /// Keeps a daily login streak in PlayerPrefs, where PlayDate holds the time of the last reward
    /// and PrizeDay the streak day. One whole day after PlayDate pays 100, 200, 400, 800, then 1000
    /// from day five on, and advances the streak. Two or more days reset it to day 1 without
    /// paying. For example, PrizeDay 3 with PlayDate 25 hours ago adds 400, sets PrizeDay to 4 and
    /// sets PlayDate to now.
    /// </summary>
    public void dayCheck()
    {
        System.DateTime Tarih;
        Tarih = System.DateTime.Now;

        string sTarih;

        // Saved with Convert.ToString and read back with Convert.ToDateTime, both of which use the
        // current culture, so the stored text follows the device locale.
        sTarih = System.Convert.ToString(Tarih);

        // On the very first call PlayDate becomes now and PrizeDay 1, so the span below is zero
        // and day 1 is highlighted.
        if (!PlayerPrefs.HasKey("PlayDate"))
        {
            PlayerPrefs.SetString("PlayDate", sTarih);
        }


        if (!PlayerPrefs.HasKey("PrizeDay"))
        {
            PlayerPrefs.SetInt("PrizeDay", 1);
        }

        string g_sLastDate = PlayerPrefs.GetString("PlayDate");
        System.DateTime g_CokEskiTarih = System.Convert.ToDateTime(g_sLastDate);

        System.TimeSpan g_FarkSpan;
        int g_DayNumber = PlayerPrefs.GetInt("PrizeDay");


        g_FarkSpan = Tarih.Subtract(g_CokEskiTarih);

        System.DateTime tomorrow = g_CokEskiTarih.AddDays(1);
        System.TimeSpan g_FarkSpan2;
        

        // Time left until 24 hours after PlayDate, formatted as hh:mm:ss from the span's Hours,
        // Minutes and Seconds; whole days are not shown.
        g_FarkSpan2 = tomorrow.Subtract(Tarih);

        String timeString = String.Format("{0:D2}:{1:D2}:{2:D2}",
                                          g_FarkSpan2.Hours,
                                          g_FarkSpan2.Minutes,
                                          g_FarkSpan2.Seconds);
        RewardTimeLeft.text = "NEXT REWARD: " + timeString;

        

        // Within the first day only the current streak day is coloured white; sprites for other
        // days are not reset here.
        if (g_FarkSpan.Days == 0)
        {
            if (g_DayNumber == 1){
                DayRewards[0].color = Color.white;
            }
            if (g_DayNumber == 2)
            {
                DayRewards[1].color = Color.white;
            }
            if (g_DayNumber == 3)
            {
                DayRewards[2].color = Color.white;
            }
            if (g_DayNumber == 4)
            {
                DayRewards[3].color = Color.white;
            }
            if (g_DayNumber >= 5)
            {
                DayRewards[4].color = Color.white;
            }
           
        }



        // Exactly one whole day has passed, so the reward for the current streak day is paid
        // before PrizeDay advances.
        if (g_FarkSpan.Days == 1)
        {
            if (g_DayNumber == 1){
				audioS.PlayOneShot(CashSound,0.7f);
				Shared.Instance.currency +=100;
				Shared.Instance.SaveScore();
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();                
            }

            if (g_DayNumber == 2)
            {
				audioS.PlayOneShot(CashSound,0.7f);
				Shared.Instance.currency +=200;
				Shared.Instance.SaveScore();
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();                

            }

            if (g_DayNumber == 3)
            {
				audioS.PlayOneShot(CashSound,0.7f);
				Shared.Instance.currency +=400;
				Shared.Instance.SaveScore();
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();                

            }

            if (g_DayNumber == 4)
            {
				audioS.PlayOneShot(CashSound,0.7f);
				Shared.Instance.currency +=800;
				Shared.Instance.SaveScore();
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();                

            }

            if (g_DayNumber >= 5)
            {
				audioS.PlayOneShot(CashSound,0.7f);
				Shared.Instance.currency +=1000;
				Shared.Instance.SaveScore();
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();                
            }

            // Restarting PlayDate at now makes the next reward due 24 hours from this claim.
            PlayerPrefs.SetString("PlayDate", sTarih);
            PlayerPrefs.SetInt("PrizeDay", PlayerPrefs.GetInt("PrizeDay") + 1);
        }
        else if (g_FarkSpan.Days >= 2)
        {
            // A gap of two or more days restarts the streak at day 1 and pays nothing this time.
            PlayerPrefs.SetInt("PrizeDay", 1);
            PlayerPrefs.SetString("PlayDate", sTarih);
        }
    }
	public void popupNoClicked()
	{
		popup.alpha = 0;
	}
	/// <summary>
	/// Pays for the lowest unpaid tier of the selected stat, raises the stored stat in
	/// Shared.Instance, marks the tier "0", saves carsStructure and lets carPowerUps redraw. Speed
	/// adds 0.05 per tier, handling adds 1 then 0.5 then 0.5, and braking adds 0.0015 per tier. The
	/// balance is not checked again, and with powerUpSelected 0 nothing happens.
	/// </summary>
	public void popup2YesClicked()
	{
		if (powerUpSelected == 1) {
			if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [0]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup1"] [0]);
				Shared.Instance.SaveScore ();
				// For example, a stored velocity of "1.2" is saved back as "1.25" after this tier.
				float carVelocity = float.Parse (Shared.Instance.carVelocity [currentCar - 1]);
				carVelocity += 0.05f;
				Shared.Instance.carVelocity [currentCar - 1] = carVelocity.ToString ();
				Shared.Instance.StoreCarVelocity ();
				carsStructure [currentCar - 1] ["powerup1"] [0] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel1.text = carsStructure [currentCar - 1] ["powerup1"] [1];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [1]) > 0)
			{
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup1"] [1]);
				Shared.Instance.SaveScore ();
				float carVelocity = float.Parse (Shared.Instance.carVelocity [currentCar - 1]);
				carVelocity += 0.05f;
				Shared.Instance.carVelocity [currentCar - 1] = carVelocity.ToString ();
				Shared.Instance.StoreCarVelocity ();
				carsStructure [currentCar - 1] ["powerup1"] [1] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel1.text = carsStructure [currentCar - 1] ["powerup1"] [2];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [2]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup1"] [2]);
				Shared.Instance.SaveScore ();
				float carVelocity = float.Parse (Shared.Instance.carVelocity [currentCar - 1]);
				carVelocity += 0.05f;
				Shared.Instance.carVelocity [currentCar - 1] = carVelocity.ToString ();
				Shared.Instance.StoreCarVelocity ();
				carsStructure [currentCar - 1] ["powerup1"] [2] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel1.text = string.Empty;
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
				// carPowerUps at the end of this branch sets all three buttons again from each
				// stat's own tiers.
				powerUp1Bt.enabled = false;
				powerUp2Bt.enabled = false;
				powerUp3Bt.enabled = false;
			}
			carPowerUps ();
		}
		else if (powerUpSelected == 2) {
			if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [0]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup2"] [0]);
				Shared.Instance.SaveScore ();
				float carHandling = float.Parse (Shared.Instance.carHandling [currentCar - 1]);
				carHandling ++;
				Shared.Instance.carHandling [currentCar - 1] = carHandling.ToString ();
				Shared.Instance.StoreCarHandling ();
				carsStructure [currentCar - 1] ["powerup2"] [0] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel2.text = carsStructure [currentCar - 1] ["powerup2"] [1];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [1]) > 0)
			{
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup2"] [1]);
				Shared.Instance.SaveScore ();
				float carHandling = float.Parse (Shared.Instance.carHandling [currentCar - 1]);
				carHandling += 0.5f;
				Shared.Instance.carHandling [currentCar - 1] = carHandling.ToString ();
				Shared.Instance.StoreCarHandling ();
				carsStructure [currentCar - 1] ["powerup2"] [1] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel2.text = carsStructure [currentCar - 1] ["powerup2"] [2];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [2]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup2"] [2]);
				Shared.Instance.SaveScore ();
				float carHandling = float.Parse (Shared.Instance.carHandling [currentCar - 1]);
				carHandling += 0.5f;
				Shared.Instance.carHandling [currentCar - 1] = carHandling.ToString ();
				Shared.Instance.StoreCarHandling ();
				carsStructure [currentCar - 1] ["powerup2"] [2] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel2.text = string.Empty;
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
				powerUp2Bt.enabled = false;
			}
			carPowerUps ();
		}
		else if (powerUpSelected == 3) {
			if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [0]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup3"] [0]);
				Shared.Instance.SaveScore ();
				float carBraking = float.Parse (Shared.Instance.carBraking [currentCar - 1]);
				carBraking += 0.0015f;
				Shared.Instance.carBraking [currentCar - 1] = carBraking.ToString ();
				Shared.Instance.StoreCarBraking ();
				carsStructure [currentCar - 1] ["powerup3"] [0] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel3.text = carsStructure [currentCar - 1] ["powerup3"] [1];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [1]) > 0)
			{
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup3"] [1]);
				Shared.Instance.SaveScore ();
				float carBraking = float.Parse (Shared.Instance.carBraking [currentCar - 1]);
				carBraking += 0.0015f;
				Shared.Instance.carBraking [currentCar - 1] = carBraking.ToString ();
				Shared.Instance.StoreCarBraking ();
				carsStructure [currentCar - 1] ["powerup3"] [1] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel3.text = carsStructure [currentCar - 1] ["powerup3"] [2];
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
			}
			else if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [2]) > 0) {
				Shared.Instance.currency -= float.Parse (carsStructure [currentCar - 1] ["powerup3"] [2]);
				Shared.Instance.SaveScore ();
				float carBraking = float.Parse (Shared.Instance.carBraking [currentCar - 1]);
				carBraking += 0.0015f;
				Shared.Instance.carBraking [currentCar - 1] = carBraking.ToString ();
				Shared.Instance.StoreCarBraking ();
				carsStructure [currentCar - 1] ["powerup3"] [2] = "0";
				Shared.Instance.storePowerUps (carsStructure);
				powerUpLabel3.text = string.Empty;
				popup2.alpha = 0;
				powerUpSelected = 0;
				cashAmtDifficulty.text = cashAmtMode.text = cashAmtShop.text = cashAmtLevel.text = cashAmount.text = Shared.Instance.currency.ToString();  
				powerUp3Bt.enabled = false;
			}
			carPowerUps ();
		}
	}
	public void popup2NoClicked()
	{
		popup2.alpha = 0;
	}
	/// <summary>
	/// Opens the confirm popup when the next unpaid tier is affordable under fixed limits of 1000,
	/// 2000 and 3000 for tiers 0 to 2, not the tier's stored price. Otherwise, including when every
	/// tier is paid, it opens the cash shop.
	/// </summary>
	public void upgradeSpeed()
	{
		powerUpSelected = 1;
		if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [0]) > 0 && Shared.Instance.currency >= 1000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [1]) > 0 && Shared.Instance.currency >= 2000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup1"] [2]) > 0 && Shared.Instance.currency >= 3000) {
			popup2.alpha = 1;
		} else {
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
		

	}
	/// <summary>
	/// Same checks as upgradeSpeed for the handling tiers under "powerup2".
	/// </summary>
	public void upgradeHandling()
	{
		powerUpSelected = 2;
		if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [0]) > 0 && Shared.Instance.currency >= 1000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [1]) > 0 && Shared.Instance.currency >= 2000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup2"] [2]) > 0 && Shared.Instance.currency >= 3000) {
			popup2.alpha = 1;
		} else {
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
	}
	/// <summary>
	/// Same checks as upgradeSpeed for the braking tiers under "powerup3".
	/// </summary>
	public void upgradeBraking()
	{
		powerUpSelected = 3;
		if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [0]) > 0 && Shared.Instance.currency >= 1000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [1]) > 0 && Shared.Instance.currency >= 2000) {
			popup2.alpha = 1;
		} else if (float.Parse (carsStructure [currentCar - 1] ["powerup3"] [2]) > 0 && Shared.Instance.currency >= 3000) {
			popup2.alpha = 1;
		} else {
			BuyCashSelection.alpha = 1;
			CarSelection.alpha = 0;
		}
	}
}
