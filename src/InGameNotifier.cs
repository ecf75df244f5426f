/*
 * Runs one race scene, from reading saved settings to paying out at game over. Awake applies the
 * saved replay, difficulty, sound, music and control settings to the time scale and audio. Start
 * initialises the Facebook SDK, picks the saved player car, zeroes its speed and steering, and
 * sets up the panels and AI traffic for `Shared.Instance.mode` (1 to 4). It then starts the
 * countdown coroutine, which calls Begin to load the car's stats and start the repeating overtake
 * check and, in mode 3, the timer. Each LateUpdate refreshes the HUD through UpdateGUI, and once
 * the car is destroyed UpdateGUI computes the payout a single time, saves it and reports it. The
 * remaining public methods are button callbacks for pause, audio, control swap, camera, horn,
 * sharing and leaderboards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using Facebook.Unity;
using GooglePlayGames;


public class InGameNotifier : MonoBehaviour {
	/// <summary>
	/// Replay switch: when it is 1, the replay button is shown and Everyplay recording is started,
	/// paused, resumed and stopped with the race. Awake reads it from "ReplayState", and GetInt
	/// returns 0 for a missing key, so the initial 1 does not survive.
	/// </summary>
	private int ReplayOptionEnabled = 1;//0 false 1 true will be overridden in awake
	public GameObject Loadsetup;
	Store storein;
	/// <summary>
	/// Indexed by the "SelectedCar" preference: "01" selects index 0 and so on up to "08" for index
	/// 7, so eight entries are expected.
	/// </summary>
	public TransformCarController[] PlayerCars;
	/// <summary>
	/// Same-direction traffic used in modes 1, 3 and 4; the next two arrays are only enabled in
	/// mode 2.
	/// </summary>
	public TransformCarControllerAI[] AICars;
	public TransformCarControllerAI[] AICars2Way;
	public TransformCarControllerAI2Way[] AICars2WayOp;
	public UIPanel PauseScreen;
	public GameObject[] Cameras;

	/// <summary>
	/// Index into Cameras of the active camera; Begin sets it to 1 and OnChangeCameraClick advances
	/// it.
	/// </summary>
	private int CurrentActiveCamera;
	private TransformCarController CurrentCar;

	public UILabel distance;
	public UILabel speed;
	public UILabel score;
	public UILabel health;
	/// <summary>
	/// Displayed health. UpdateGUI lowers it by one per frame toward CurrentCar.health, so the
	/// label drains gradually instead of jumping.
	/// </summary>
	private int healthPer;

	private enum ToggleButtonStates
	{
		Closed,
		Open
	}

	private ToggleButtonStates soundstate;
	private ToggleButtonStates musicstate;
	private ToggleButtonStates tiltcontrolstate;
	public UI2DSprite sound;
	public UI2DSprite music;
	public UI2DSprite control01;
	public UI2DSprite control02;

	/// <summary>
	/// 1, 2 and 3 map to time scales 1, 1.3 and 1.4 in Awake and on resume from pause.
	/// </summary>
	private int Difficulty = 1;

	//Gameover label
	public UILabel GameOverDistance;
	public UILabel GameOverDistanceMoney;
	public UILabel totalSpeed;
	public UILabel totalSpeedMoney;
	public UILabel overtake;
	public UILabel overtakeMoney;
	public UILabel totalMoney;
	public UILabel totalHighscore;
	public UILabel TotalLabel;

	int SavedHighscore;

	/// <summary>
	/// Lane 1 to 4 derived from the car's x position, or 0 when the car is between lane bands.
	/// </summary>
	int playerLane;
	int overTakeCount;
	/// <summary>
	/// True while the car's velo is at or above MaxSpeed. It opens a top-speed spell at timeStart,
	/// and the spell's length is added to elapsedTime when it ends.
	/// </summary>
	bool isFast;
	float timeStart;
	float timeEnd;
	float elapsedTime;

	public UIPanel GameOverScreen;
	public UILabel nearTransition;
	public UILabel nearTransitionMoney;
	public UILabel nearTransGameUI;
	public VehicleRenderers carTexture;
	public ButtonsNotifier carSelected;
	public UIButton pause;
	public UIButton cameraButton;
	public UILabel topSpeedLabel;
	public UIPlayTween labelTween;
	/// <summary>
	/// Direction for the next overtake label tween; showLabel2 flips it between forward and reverse
	/// plays.
	/// </summary>
	bool isActive;
	public UILabel overtakeLabel;
	public UIPlayTween labelTween2;
	/// <summary>
	/// Either "isTilt" or "isAnalog"; other values are ignored by the switches that read it.
	/// </summary>
	public string selectedCtrl;
	/// <summary>
	/// Set when the control type is changed in the pause menu, which makes OnPauseScreenRaceClick
	/// reload the scene instead of resuming.
	/// </summary>
	bool isControlSelected;
	public GameObject[] Ctrls;
	/// <summary>
	/// Guards the game-over block in UpdateGUI so the payout, save and score report run only once.
	/// </summary>
	bool isGameEnd;
	public UIPanel popupAds;
	public GameObject replaybut;
	public UIPanel loadingPanel;
	Dictionary<string,string[]> feedProperties;
	public AudioSource[] audio;
	AudioSource audioS;
	public UILabel count3;
	public UILabel count2;
	public UILabel count1;
	public UILabel go;

	bool isGameStarted;

	public UIPanel healthPanel;
	public UIPanel timer;
	public UIPanel scorePanel;
	public UILabel timerLabel;
	/// <summary>
	/// Seconds left in mode 3; runTimer removes 0.1 every 0.1 s, so it reaches zero after about 600
	/// calls.
	/// </summary>
	float timerCount = 60f;

	public UI2DSprite sp;
	public UI2DSprite brake;
	/// <summary>
	/// Static, so these steering button states can be read without a reference to this component;
	/// the button handlers below set them while pressed.
	/// </summary>
	public static bool leftBtn;
	public static bool rightBtn;

	public TweenPosition tweenPos1;
	public TweenPosition tweenPos2;
	/// <summary>
	/// `arttir` re-arms checkpoint counting in Update and `alinanCheckpoint` counts checkpoints,
	/// each worth 100 in the distance payout.
	/// </summary>
	bool arttir;
	int alinanCheckpoint;
	public GameObject uiMove;
	public AudioSource hornAudio;
	public UIPanel popup;

	public void onAdsPurchaseClick(){
	}
	public void onAdsPurchaseYes(){
	}
	public void onAdsPurchaseNo(){
		// Hides the ads popup only by making it transparent.
		popupAds.alpha = 0;
	}
	public void onReplayClicked()
	{
		Everyplay.PlayLastRecording ();
	}
	public void onLeaderBoard(){
		// The leaderboard ids come from PlayerPrefs. Modes 1 and 4 both use the first id, and
		// modes 2 and 3 use the second and third.
		string andLeaderboardId1 = PlayerPrefs.GetString ("AndroidLeaderboard1");
		string andLeaderboardId2 = PlayerPrefs.GetString ("AndroidLeaderboard2");
		string andLeaderboardId3 = PlayerPrefs.GetString ("AndroidLeaderboard3");

		string ioslederboard1 = PlayerPrefs.GetString ("IOSLeaderboard1");
		string ioslederboard2 = PlayerPrefs.GetString ("IOSLeaderboard2");
		string ioslederboard3 = PlayerPrefs.GetString ("IOSLeaderboard3");

		// Does nothing unless the local user is signed in. The casts expect the active social
		// platform to be PlayGamesPlatform, and a mode outside 1 to 4 calls Activate instead of
		// showing a board.
		if (Social.Active.localUser.authenticated) {
			if (Shared.Instance.mode == 1) {
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (andLeaderboardId1);
			} else if (Shared.Instance.mode == 2) {
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (andLeaderboardId2);
			} else if (Shared.Instance.mode == 3) {
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (andLeaderboardId3);
			} else if (Shared.Instance.mode == 4) {
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (andLeaderboardId1);
			} else {
				PlayGamesPlatform.Activate ();
			}
		}
	}

	private void ProcessAuthentication(bool success) {
		if (success) {
			
			Debug.Log("Authenticated, checking achievements");
		}
		else
			Debug.Log("Failed to authenticate");
	}

	void Awake()
	{
		// Called here only for its log output; the returned name is discarded.
		GetProjectName ();

		// A scene object named "DoNotEdit" carrying a Store component must exist, or the next line
		// fails on a null reference.
		Loadsetup = GameObject.Find ("DoNotEdit");

		storein = Loadsetup.GetComponent<Store> ();

		// Collision stays 1 through the countdown and is set to 0 in StartRace once "GO" has
		// shown.
		PlayerPrefs.SetInt ("Collision", 1);
		selectedCtrl = PlayerPrefs.GetString ("Controller", "isTilt");
		ReplayOptionEnabled = PlayerPrefs.GetInt ("ReplayState");

		if (ReplayOptionEnabled == 1) {
			replaybut.SetActive (true);
		} else {
			replaybut.SetActive (false);
		}

		// A missing key reads as 0 and matches no branch, which leaves Time.timeScale unchanged.
		Difficulty = PlayerPrefs.GetInt ("Difficulty");

		if (Difficulty == 1)
			Time.timeScale = 1f; 
		else if (Difficulty == 2)
			Time.timeScale = 1.3f; 
		else if (Difficulty == 3)
			Time.timeScale = 1.4f;
		
		SetPreferences ();
		// The first AudioSource on this object is the music. ignoreListenerVolume keeps it
		// independent of AudioListener.volume, so the sound toggle (listener volume) and music
		// toggle (this source's volume) work separately.
		audio = GetComponents<AudioSource> ();
		audioS = audio [0];
		audioS.Play ();
		audioS.ignoreListenerVolume = true;

		if (musicstate == ToggleButtonStates.Closed)
			audioS.volume = 0f;
		if (soundstate == ToggleButtonStates.Closed)
			AudioListener.volume = 0f;
	}
	public string GetProjectName()
	{
		//Assumes first folder in project path is projectname
		//i.e. /projectname/assets/folderofthisfile
		string[] s = Application.dataPath.Split ('/');
		string projectname = s [s.Length - 2];

		// The value logged and returned is Application.productName; it names the game in the share
		// text.
		string prductName = Application.productName;
		Debug.Log("project = "+prductName);

		return prductName;
	}

	/// <summary>
	/// Runs after the login that FBShares starts. On success it posts the same share FBShares
	/// would, then logs the token's user id and granted permissions.
	/// </summary>
	private void AuthCallback(ILoginResult result) {
		if (FB.IsLoggedIn) {
			// AccessToken class will have session details
			var aToken = AccessToken.CurrentAccessToken;
			string andLink = PlayerPrefs.GetString ("AndroidURL");
			string iosLink = PlayerPrefs.GetString ("IOSURL");

			string str1 = "market://details?";
			// Rewrites the store-app prefix in the saved "AndroidURL" into a web address so it can
			// be passed as an http Uri. new Uri throws UriFormatException if the stored value is
			// not an absolute URI.
			string result1 = andLink.Replace (str1, "https://play.google.com/store/apps/details?");

			string content = "High Score on " + GetProjectName();
			// score.text is the HUD score as it reads at the moment of sharing.
			string mes = "I just scored "+score.text+" points in "+GetProjectName()+". Do you have what it takes to beat me?";

			FB.ShareLink(
				new Uri(result1),
				content, 
				mes,
				new Uri("https://i.imgsafe.org/7f7ffafb2b.png"), 
				ShareCallback);

			// Print current access token's User ID
			Debug.Log (aToken.UserId);
			// Print current access token's granted permissions
			foreach (string perm in aToken.Permissions) {
				Debug.Log (perm);
			}
		} else {
			Debug.Log ("User cancelled login");
		}
	}

	public void FBShares()
	{
		// Shares at once when already logged in. Otherwise it requests publish permission, and
		// AuthCallback performs the share after login.
		if(FB.IsLoggedIn==true)
		{
			string andLink = PlayerPrefs.GetString ("AndroidURL");
			string iosLink = PlayerPrefs.GetString ("IOSURL");
			string str = "market://details?";
			string result = andLink.Replace (str, "https://play.google.com/store/apps/details?");

			string content = "High Score on " + GetProjectName();
			string mes = "I just scored "+score.text+" points in "+GetProjectName()+". Do you have what it takes to beat me?";
			FB.ShareLink(
				new Uri(result),
				content, 
				mes,
				new Uri("https://i.imgsafe.org/7f7ffafb2b.png"), 
				ShareCallback);
		}
		else
		{
			FB.LogInWithPublishPermissions(new List<string>(){"publish_actions"}, AuthCallback);
		}
	}

	private void ShareCallback (IShareResult result) {
		// Cancellation and errors share this branch, so a cancelled share logs an empty or null
		// error.
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
			Debug.Log("ShareLink Error: "  + result.Error);
		} else if (!String.IsNullOrEmpty(result.PostId)) {
			// Print post identifier of the shared content
			Debug.Log(result.PostId);
		} else {
			// Share succeeded without postID
			Debug.Log("ShareLink success!");
		}
	}

	/// <summary>
	/// Registered with FB.Init. It freezes time while the SDK overlay hides the game and sets the
	/// scale to 1 when the game is shown again.
	/// </summary>
	void OnHideUnity(bool isGameShown) 
	{
		if (!isGameShown) {
			//Pause the game here
			//Use this to freeze game play
			Time.timeScale = 0;
		} else {
			//Resume game here.
			//Use this to unfreeze game play
			Time.timeScale = 1;
		}
	}

	void SetInit()
	{
		enabled = true;
	}

	void Start ()
	{
		// FB.Init runs only once per app run; later scene loads just log an activation.
		if (!FB.IsInitialized) {
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}

		// These fill Shared.Instance.carVelocity, carBraking and carHandling, which Begin parses
		// after the countdown.
		Shared.Instance.LoadCarVelocity ();
		Shared.Instance.LoadCarBraking ();
		Shared.Instance.LoadCarHandling ();
		// The saved value must be "01" to "08"; any other value leaves CurrentCar unassigned for
		// the lines below.
		switch (PlayerPrefs.GetString("SelectedCar","01")) {
		case "01":CurrentCar = PlayerCars[0];break;
		case "02":CurrentCar = PlayerCars[1];break;
		case "03":CurrentCar = PlayerCars[2];break;
		case "04":CurrentCar = PlayerCars[3];break;
		case "05":CurrentCar = PlayerCars[4];break;
		case "06":CurrentCar = PlayerCars[5];break;
		case "07":CurrentCar = PlayerCars[6];break;
		case "08":CurrentCar = PlayerCars[7];break;
		}

		// Zeroing speed, steering and braking holds the car still during the countdown; Begin
		// restores the real values.
		CurrentCar.MaxSpeed = 0;
		CurrentCar.MaxSteer = 0;
		CurrentCar.MinSpeed = 0;
		CurrentCar.brakeValue = 0;

		// Publishes whether this car uses an interior camera through PlayerPrefs.
		if (CurrentCar.UsingInteriorCam){
			PlayerPrefs.SetString("InteriorCam","TRUE");
		} else
			PlayerPrefs.SetString("InteriorCam","FALSE");

		go.alpha = 0;
		count3.alpha = 0;
		count2.alpha = 0;
		count1.alpha = 0;

		// These mode checks are separate ifs. Mode 4 hides the health, timer and score panels, and
		// mode 3 hides health and shows the timer at "0s". The third check disables all traffic in
		// mode 2 until Begin re-enables the two-way sets, and keeps only same-direction traffic
		// for modes 1, 3 and 4.
		if (Shared.Instance.mode == 4) {
			CurrentCar.isTimerActive = false;
			healthPanel.alpha = 0;
			timer.alpha = 0;
			scorePanel.alpha = 0;
		} if (Shared.Instance.mode == 3) {
			CurrentCar.isTimerActive = true;
			healthPanel.alpha = 0;
			timer.alpha = 1;
			timerLabel.text = "0s";
		} if (Shared.Instance.mode == 2) { 
			for(int i =0; i<AICars.Length;i++){
				AICars[i].gameObject.SetActive(false);
				AICars[i].enabled = false;
			}
			for(int i =0; i<AICars2Way.Length;i++){
				AICars2Way[i].gameObject.SetActive(false);
				AICars2Way[i].enabled = false;
			}
			for(int i =0; i<AICars2WayOp.Length;i++){
				AICars2WayOp[i].gameObject.SetActive(false);
				AICars2WayOp[i].enabled = false;
			}
		}
		else if (Shared.Instance.mode == 1 || Shared.Instance.mode == 3 || Shared.Instance.mode == 4) {
			Debug.Log ("Level 1 or 3");
			for(int i =0; i<AICars2Way.Length;i++){
				AICars2Way[i].gameObject.SetActive(false);
				AICars2Way[i].enabled = false;
			}
			for(int i =0; i<AICars2WayOp.Length;i++){
				AICars2WayOp[i].gameObject.SetActive(false);
				AICars2WayOp[i].enabled = false;
			}
			for (int i = 0; i < AICars.Length; i++) {
				AICars [i].gameObject.SetActive (true);
				AICars [i].enabled = true;
			}

		}
		 
		StartCoroutine(StartRace());

	}

	void InitCallback ()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// The four handlers below hold a static steering flag true between button down and button up.
	/// </summary>
	public void leftBtnUp()
	{
		leftBtn = false;
	}

	public void leftBtnDown()
	{
		leftBtn = true;
	}

	public void rightBtnUp()
	{
		rightBtn = false;
	}

	public void rightBtnDown()
	{
		rightBtn = true;
	}

	/// <summary>
	/// Subscribed to Everyplay.ReadyForRecording in Begin; it shows the replay button only while
	/// recording is available.
	/// </summary>
	public void OnReadyForRecording (bool enabled) {

		if (enabled){
			replaybut.SetActive (true);
		}
		else 
			replaybut.SetActive (false);

	}

	/// <summary>
	/// Called once, at the end of the StartRace countdown, to hand control to the player.
	/// </summary>
	void Begin(){
		isGameEnd = false;
		isControlSelected = false;
		CurrentActiveCamera = 1;


		SetSelectedControl ();

		// Each case uses the same index into PlayerCars and the three stat arrays; for example
		// "03" reads entry 2 of each. float.Parse uses the current culture and throws on text it
		// cannot read.
		switch (PlayerPrefs.GetString("SelectedCar","01")) {
		case "01":{
			CurrentCar = PlayerCars[0];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[0]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[0]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[0]);
		}
			break;
		case "02":{
			CurrentCar = PlayerCars[1];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[1]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[1]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[1]);
		}
			break;
		case "03":{
			CurrentCar = PlayerCars[2];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[2]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[2]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[2]);
		}
			break;
		case "04":{
			CurrentCar = PlayerCars[3];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[3]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[3]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[3]);
		}
			break;
		case "05":{
			CurrentCar = PlayerCars[4];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[4]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[4]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[4]);
		}
			break;
		case "06":{
			CurrentCar = PlayerCars[5];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[5]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[5]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[5]);
		}
			break;
		case "07":{
			CurrentCar = PlayerCars[6];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[6]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[6]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[6]);
		}
			break;
		case "08":{
			CurrentCar = PlayerCars[7];
			CurrentCar.MaxSpeed = float.Parse (Shared.Instance.carVelocity[7]);
			CurrentCar.MaxSteer = float.Parse (Shared.Instance.carHandling[7]);
			CurrentCar.brakeValue = float.Parse (Shared.Instance.carBraking[7]);
		}
			break;
		}

		// Restores the minimum speed that Start zeroed.
		CurrentCar.MinSpeed = 0.15f;
		CurrentCar.distanceCovered = 0;
		elapsedTime = 0;


		CurrentCar.velo = CurrentCar.velo + 0.18f;
		// Starts the overtake check at once, then repeats it every 0.7 s for the rest of the
		// scene.
		InvokeRepeating ("OverTakes",0.0f,0.7f);
		healthPer = 100;

		if(Shared.Instance.mode == 3){
			CurrentCar.isTimerActive = true;
			healthPanel.alpha = 0;
			timer.alpha = 1;
			timerLabel.text = "0s";
			// Replaces the "0s" set just above with a live countdown from 60.0 s, updated every
			// 0.1 s.
			InvokeRepeating ("runTimer", 0f, 0.1f);

		}

		// Replay button visibility follows recording availability from here on.
		Everyplay.ReadyForRecording += OnReadyForRecording;

		// In mode 2, two-way and oncoming traffic are only switched on after the countdown.
		if (Shared.Instance.mode == 2) { 
			for(int i =0; i<AICars2Way.Length;i++){
				AICars2Way[i].gameObject.SetActive(true);
				AICars2Way[i].enabled = true;
			}
			for(int i =0; i<AICars2WayOp.Length;i++){
				AICars2WayOp[i].gameObject.SetActive(true);
				AICars2WayOp[i].enabled = true;
			}
		}
		isGameStarted = true;
		if (Shared.Instance.isRemoveAdsDone() == 1) {
		}
	}

	/// <summary>
	/// When the count drops below zero it pins the label at "0.0s" and marks the car destroyed,
	/// which UpdateGUI treats as game over. For example, 59.95 shows as "60.0s".
	/// </summary>
	public void runTimer(){
		timerCount -= 0.1f;
		timerLabel.text = timerCount.ToString ("0.0")+"s";

		if (timerCount < 0) {
			timerLabel.text = "0.0s";
			CurrentCar.isDestroyed = true;
		}
	}

	/// <summary>
	/// For mode 2, treats AICars2WayOp entries 0/1 and 2/3 as pairs. Once the active car of a pair
	/// falls behind the player in z, it is swapped for its partner, so at least four entries are
	/// needed.
	/// </summary>
	void updateEnemyCar(){
		if (Shared.Instance.mode == 2) {
			if (AICars2WayOp [0].transform.position.z < CurrentCar.transform.position.z&& AICars2WayOp [0].gameObject.activeSelf) {
				AICars2WayOp [0].enabled = false;
				AICars2WayOp [0].gameObject.SetActive (false);
				AICars2WayOp [1].enabled = true;
				AICars2WayOp [1].gameObject.SetActive (true);
				Debug.Log ("Car 1 active");
			} else if(AICars2WayOp [1].transform.position.z < CurrentCar.transform.position.z&& AICars2WayOp [1].gameObject.activeSelf) {
				AICars2WayOp [1].enabled = false;
				AICars2WayOp [1].gameObject.SetActive (false);
				AICars2WayOp [0].enabled = true;
				AICars2WayOp [0].gameObject.SetActive (true);
				Debug.Log ("Car 2 active");
			}
			if (AICars2WayOp [2].transform.position.z < CurrentCar.transform.position.z&& AICars2WayOp [2].gameObject.activeSelf) {
				AICars2WayOp [2].enabled = false;
				AICars2WayOp [2].gameObject.SetActive (false);
				AICars2WayOp [3].enabled = true;
				AICars2WayOp [3].gameObject.SetActive (true);
				Debug.Log ("Car 3 active");
			} else if(AICars2WayOp [3].transform.position.z <  CurrentCar.transform.position.z&& AICars2WayOp [3].gameObject.activeSelf) {
				AICars2WayOp [3].enabled = false;
				AICars2WayOp [3].gameObject.SetActive (false);
				AICars2WayOp [2].enabled = true;
				AICars2WayOp [2].gameObject.SetActive (true);
				Debug.Log ("Car 4 active");
			}
		}
	}
	/// <summary>
	/// Shows 3, 2 and 1 for one second each, then "GO" for half a second. WaitForSeconds follows
	/// Time.timeScale, so at Difficulty 3 (scale 1.4) the 3.5 s countdown takes 3.5 / 1.4 = 2.5
	/// real seconds.
	/// </summary>
	IEnumerator StartRace()
	{
		// Each label snaps to full alpha with a zero-length tween and fades over 0.5 s when the
		// next one appears.
		TweenPanelAlpha.Begin (count3.gameObject, 0, 1);
		yield return new WaitForSeconds (1);
		TweenPanelAlpha.Begin (count3.gameObject, 0.5f, 0);
		TweenPanelAlpha.Begin (count2.gameObject, 0, 1);
		yield return new WaitForSeconds (1);
			TweenPanelAlpha.Begin (count2.gameObject, 0.5f, 0);
		TweenPanelAlpha.Begin (count1.gameObject, 0, 1);
		yield return new WaitForSeconds (1);
		TweenPanelAlpha.Begin (count1.gameObject, 0.5f, 0);
		TweenPanelAlpha.Begin (go.gameObject, 0, 1);
		yield return new WaitForSeconds (0.5f);
		TweenPanelAlpha.Begin (go.gameObject, 0.5f, 0);
		isGameStarted = true;
		PlayerPrefs.SetInt ("Collision", 0);
		if (ReplayOptionEnabled == 1)
			Everyplay.StartRecording ();
		Begin ();
	}

	/// <summary>
	/// Lane bands leave gaps, so x = -3.0 gives lane 1 while x = -2.1 gives 0. Only an AI one lane
	/// to the right counts: lanes 1 to 3 check lanes 2 to 4. It counts when player x minus AI x
	/// lies between -1.8 and -1.0 and the AI is 0 to 5 units behind in z. For example, player
	/// (-3.0, z 50) and AI (-1.7, z 48) give dx -1.3 and dz -2, so one overtake is counted.
	/// </summary>
	public void OverTakes(){

		if (CurrentCar.transform.position.x > -3.7723f && CurrentCar.transform.position.x < -2.2696f) {
			playerLane = 1;
		} else if (CurrentCar.transform.position.x > -2.0485f && CurrentCar.transform.position.x < -0.165f) {
			playerLane = 2;
		} else if (CurrentCar.transform.position.x > 0.165f && CurrentCar.transform.position.x < 2.0485f) {
			playerLane = 3;
		} else if (CurrentCar.transform.position.x > 2.2696f && CurrentCar.transform.position.x < 3.7723f) {
			playerLane = 4;
		} else {
			playerLane = 0;
		}

		if (Shared.Instance.mode == 1 || Shared.Instance.mode == 3 || Shared.Instance.mode == 4) {
			for (int i = 0; i < AICars.Length; i++) {
				if (playerLane == 1 && AICars [i].lane == 2) {
					if (CurrentCar.transform.position.x - AICars [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars [i].transform.position.x < -1.0) {
						if (AICars [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							// Each overtake starts a repeating showLabel2, which shows the label
							// and then hides it 2.5 s later.
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 2 && AICars [i].lane == 3) {
					if (CurrentCar.transform.position.x - AICars [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars [i].transform.position.x < -1.0) {
						if (AICars [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 3 && AICars [i].lane == 4) {
					if (CurrentCar.transform.position.x - AICars [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars [i].transform.position.x < -1.0) {
						if (AICars [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
			}
		}
		else if (Shared.Instance.mode == 2){
			for (int i = 0; i < AICars2Way.Length; i++) {
				if (playerLane == 1 && AICars2Way [i].lane == 2) {
					if (CurrentCar.transform.position.x - AICars2Way [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2Way [i].transform.position.x < -1.0) {
						if (AICars2Way [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2Way [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 2 && AICars2Way [i].lane == 3) {
					if (CurrentCar.transform.position.x - AICars2Way [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2Way [i].transform.position.x < -1.0) {
						if (AICars2Way [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2Way [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 3 && AICars2Way [i].lane == 4) {
					if (CurrentCar.transform.position.x - AICars2Way [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2Way [i].transform.position.x < -1.0) {
						if (AICars2Way [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2Way [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
			}
			for (int i = 0; i < AICars2WayOp.Length; i++) {
				if (playerLane == 1 && AICars2WayOp [i].lane == 2) {
					if (CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x < -1.0) {
						if (AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 2 && AICars2WayOp [i].lane == 3) {
					if (CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x < -1.0) {
						if (AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
				if (playerLane == 3 && AICars2WayOp [i].lane == 4) {
					if (CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x > -1.8 && CurrentCar.transform.position.x - AICars2WayOp [i].transform.position.x < -1.0) {
						if (AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z < 0 && AICars2WayOp [i].transform.position.z - CurrentCar.transform.position.z > -5) {
							overTakeCount++;
							InvokeRepeating ("showLabel2", 0f, 2.5f);
							isActive = true;
							overtakeLabel.text = overTakeCount.ToString ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The first call plays the tween forward and clears isActive. The next call, 2.5 s later,
	/// plays it in reverse, sets isActive again and cancels every pending showLabel2.
	/// </summary>
	void showLabel2(){
		labelTween2.Play (isActive);

		if (isActive) {
			isActive = false;
		} else {
			isActive = true;
			CancelInvoke ("showLabel2");
		}
	}

	/// <summary>
	/// While the car is at top speed each call plays the label forward; once it is not, it cancels
	/// the repeats and plays the label in reverse.
	/// </summary>
	void showLabel(){
		if (isFast) {
			
		} else {
			CancelInvoke ("showLabel");
		}

		labelTween.Play (isFast);
	}

	/// <summary>
	/// Example: velo reaches MaxSpeed at t = 10 and drops below it at t = 14, so elapsedTime grows
	/// by 4. During the spell the label shows the current run, such as 2.5 s as "02.5s".
	/// </summary>
	void LateUpdate(){
		if (isGameStarted) {
			UpdateGUI ();
			if (CurrentCar.velo >= CurrentCar.MaxSpeed) {
				if (isFast == false) {
					isFast = true;
					timeStart = Time.time;
				}
			}
			else if (CurrentCar.velo < CurrentCar.MaxSpeed) {
				if (isFast == true) {
					isFast = false;
					timeEnd = Time.time;
					elapsedTime = elapsedTime + (timeEnd-timeStart);
					Debug.Log ("Invoked");
				}
			}

			if (isFast == true) {
				InvokeRepeating ("showLabel", 0f, 2.5f);
				timeEnd = Time.time;
				topSpeedLabel.text = (timeEnd-timeStart).ToString("00.0")+"s";
			}
		}
	}
	/// <summary>
	/// Counts a checkpoint when the rounded distance is a non-zero multiple of 100. `arttir` is
	/// cleared so the multiple counts once, and it is re-armed once the rounded distance moves off
	/// that multiple, for example from 100 to 101.
	/// </summary>
	void Update(){
		if (Mathf.RoundToInt (CurrentCar.distanceCovered) % 100 == 0 && arttir && Mathf.RoundToInt (CurrentCar.distanceCovered) != 0) {
			Debug.Log ("Checkpoint Alındı");
			alinanCheckpoint++;
			arttir = false;
		}

		// Hides the movement controls while any overlay is visible or the distance label still
		// reads "0".
		if (PauseScreen.alpha == 1 || distance.text == "0" || popup.alpha == 1 || GameOverScreen.alpha == 1|| loadingPanel.alpha == 1){
			uiMove.SetActive (false);
		} else
			uiMove.SetActive (true);
		
		if (Mathf.RoundToInt (CurrentCar.distanceCovered) % 100 != 0) {
			arttir = true;
		}
	}

	/// <summary>
	/// Speed shows velo × 209, truncated. Distance and score only refresh while the car is alive
	/// and shows more than 31. For example, distanceCovered 1234 gives 12.35 via 1234 / 100 + 0.01
	/// in "N" format, and a score of 123.
	/// </summary>
	public void UpdateGUI()
	{
		if (!CurrentCar.isDestroyed && (int)(CurrentCar.velo * 209 )>31)
		{
			distance.text = ((int)CurrentCar.distanceCovered / 100f+0.01).ToString("N");
			score.text = ((int)CurrentCar.distanceCovered / 10).ToString ();
		}
		speed.text = ((int)(CurrentCar.velo * 209f)).ToString ();
		// Health drops by at most one point per frame, so a hit from 100 to 70 drains over 30
		// frames.
		if (healthPer > CurrentCar.health) {
			healthPer--;
			health.text = healthPer.ToString ();
		}

		// Game-over block; the isGameEnd flag set inside it makes it run once.
		if (CurrentCar.isDestroyed && !isGameEnd) {
			ReklamScript.InsterstitialGoster ();
			isGameEnd = true;
			if (ReplayOptionEnabled == 1) {
				Everyplay.StopRecording ();
			}
			healthPer = 0;
			health.text = healthPer.ToString ();

			GameOverScreen.alpha = 1;
			if (Shared.Instance.mode == 2) { 
				for(int i =0; i<AICars.Length;i++){
					AICars[i].gameObject.SetActive(false);
					AICars[i].enabled = false;
				}
				for(int i =0; i<AICars2Way.Length;i++){
					AICars2Way[i].gameObject.SetActive(false);
					AICars2Way[i].enabled = false;
				}
				for(int i =0; i<AICars2WayOp.Length;i++){
					AICars2WayOp[i].gameObject.SetActive(false);
					AICars2WayOp[i].enabled = false;
				}
			}
			pause.enabled = false;
			cameraButton.enabled = false;
			GameOverDistance.text = distance.text+" KM";

			// Distance pay is km × 10 plus 100 per checkpoint. For example, 12.3 km and 12
			// checkpoints give 123 + 1200 = 1323. Parsing reads the label back, so it depends on
			// the culture format used above.
			float totalDistance = float.Parse(distance.text);
			float distanceMoney = (totalDistance*10)+(alinanCheckpoint*100);
			GameOverDistanceMoney.text = distanceMoney.ToString("f0");
			totalSpeed.text = elapsedTime.ToString ("00.0")+" S";
			overtake.text = overTakeCount.ToString ();
			// nearTransGameUI must hold an integer string; each entry is worth 20.
			int transitions = int.Parse (nearTransGameUI.text);
			nearTransition.text = transitions.ToString();
			nearTransitionMoney.text = (transitions * 20).ToString ();
			
			overtakeMoney.text = (overTakeCount * 20).ToString ();
			float topSpeedTime;
			// Top-speed pay is the rounded seconds × 10; for example, 7.2 s gives 72.
			if (float.TryParse(elapsedTime.ToString ("00.0"), out topSpeedTime)) {
				totalSpeedMoney.text = (topSpeedTime * 10).ToString ();
			}
			float total;
			// The TryParse chain only validates the three labels; the total is then rebuilt with
			// Parse. For example, 1323 + 100 (5 overtakes) + 72 + 60 (3 entries) = 1555, which
			// becomes 3110 with the multiplier. The total is added to currency and saved.
			if (float.TryParse (GameOverDistanceMoney.text, out total) &&
			    float.TryParse (overtakeMoney.text, out total) &&
			    float.TryParse (totalSpeedMoney.text, out total)) {
				total = float.Parse (GameOverDistanceMoney.text);
				total += float.Parse (overtakeMoney.text);
				total += float.Parse (totalSpeedMoney.text);
				total += (transitions * 20);
				if (Shared.Instance.isMultiplier ()) {
					total *= 2;
					totalMoney.text = total.ToString ();
					Shared.Instance.currency += total;
					Debug.Log ("Before save currency multiply: " + Shared.Instance.currency);
					Shared.Instance.SaveScore ();
					Debug.Log ("after save currency: " + Shared.Instance.currency);
				} else {
					totalMoney.text = total.ToString ();
					Shared.Instance.currency += total;
					Debug.Log ("brfore save currency: " + Shared.Instance.currency);
					Shared.Instance.SaveScore ();
					Debug.Log ("after save currency: " + Shared.Instance.currency);
				}
			}

			// The high score compares and stores the payout total, not the distance score label.
			int resultMoney = Convert.ToInt32(float.Parse(totalMoney.text));
			SavedHighscore = PlayerPrefs.GetInt ("Highscore");
			if (resultMoney >= SavedHighscore) {
				PlayerPrefs.SetInt ("Highscore", resultMoney);
				totalHighscore.text = resultMoney.ToString ();
			} else {
				totalHighscore.text = SavedHighscore.ToString ();
			}

			string andLeaderboardId1 = PlayerPrefs.GetString ("AndroidLeaderboard1");
			string andLeaderboardId2 = PlayerPrefs.GetString ("AndroidLeaderboard2");
			string andLeaderboardId3 = PlayerPrefs.GetString ("AndroidLeaderboard3");

			string ioslederboard1 = PlayerPrefs.GetString ("IOSLeaderboard1");
			string ioslederboard2 = PlayerPrefs.GetString ("IOSLeaderboard2");
			string ioslederboard3 = PlayerPrefs.GetString ("IOSLeaderboard3");

			// Reports only when signed in, to the leaderboard for the current mode; modes 1 and 4
			// share the first id.
			if (Social.localUser.authenticated) {
				if (Shared.Instance.mode == 1) {
					Social.ReportScore (resultMoney, andLeaderboardId1, delegate(bool success) {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				} if (Shared.Instance.mode == 2) {
					Social.ReportScore (resultMoney, andLeaderboardId2, delegate(bool success) {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				} if (Shared.Instance.mode == 3) {
					Social.ReportScore (resultMoney, andLeaderboardId3, delegate(bool success) {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});
				} if (Shared.Instance.mode == 4) {
					Social.ReportScore (resultMoney, andLeaderboardId1, delegate(bool success) {
						Debug.Log (success ? "Reported score successfully" : "Failed to report score");
					});

				}
			}
		}
	}

	/// <summary>
	/// Advances to the next camera with wraparound; for example, with three cameras index 2 goes to
	/// 0. isCarCam is only changed when camera 0 or camera 1 ends up active.
	/// </summary>
	public void OnChangeCameraClick()
	{
		//Set one off
		int nextActiveCamera = CurrentActiveCamera+1 >= Cameras.Length ? 0 : CurrentActiveCamera+1;
		
		for (int i = 0; i < Cameras.Length; i++) 
		{
			Cameras[i].SetActive(i == nextActiveCamera);
		}

		CurrentActiveCamera = nextActiveCamera;

		if (Cameras[0].activeSelf) {
			Shared.Instance.isCarCam = true;
		} else if (Cameras[1].activeSelf){
			Shared.Instance.isCarCam = false;
		}
	}	
	
	/// <summary>
	/// Stopping time also freezes the countdown, timers and invokes. The toggle sprites are
	/// re-synced to the current sound and music state.
	/// </summary>
	public void OnPauseClick()
	{
		if (ReplayOptionEnabled == 1) {
			Everyplay.PauseRecording ();
		}
		Time.timeScale = 0;
		PauseScreen.alpha = 1;
		if (soundstate == ToggleButtonStates.Closed) {
			TweenScale.Begin (sound.gameObject, 0, Vector3.zero);
		} else {
			TweenScale.Begin (sound.gameObject, 0, Vector3.one);
		}

		if (musicstate == ToggleButtonStates.Closed) {
			TweenScale.Begin (music.gameObject, 0, Vector3.zero);
		} else {
			TweenScale.Begin (music.gameObject, 0, Vector3.one);
		}
	}

	/// <summary>
	/// A changed control type needs a scene reload so Awake reads the new "Controller" value, and
	/// time is set back to 1 first. Otherwise it resumes at the difficulty scale: 2 gives 1.3, 3
	/// gives 1.4 and anything else gives 1.
	/// </summary>
	public void OnPauseScreenRaceClick()
	{
		if (isControlSelected) {
			loadingPanel.alpha = 1;
			Application.LoadLevelAsync (Application.loadedLevelName);
			isControlSelected = false;
			Time.timeScale = 1;

			SetSelectedControl ();
			if (ReplayOptionEnabled == 1)
				Everyplay.StopRecording ();
		} else {
			PauseScreen.alpha = 0;
			Time.timeScale = Difficulty == 2 ? 1.3f : Difficulty == 3 ? 1.4f : 1;
			if (ReplayOptionEnabled == 1) 
				Everyplay.ResumeRecording ();
		}
	}

	/// <summary>
	/// Loads build scene 1 and puts listener volume back to 1 regardless of the sound setting.
	/// </summary>
	public void OnGameOverScreenRaceClick()
	{
		if (ReplayOptionEnabled == 1)
			Everyplay.StopRecording ();

		GameOverScreen.alpha = 0;
		loadingPanel.alpha = 1;
		AudioListener.volume = 1;
		Application.LoadLevelAsync (1);
	}

	/// <summary>
	/// Uses the same lane bands as OverTakes. It finds the nearest AI ahead in the player's lane by
	/// z gap and asks it to change lane if it is under 20 units ahead. In mode 2 only AICars2Way is
	/// searched.
	/// </summary>
	public void OnHornPress()
	{
		hornAudio.pitch = 1f;
		hornAudio.Play ();
		TransformCarControllerAI closestAI = null;

		float closestDistance = 1000000.0f;
		int currentlane;
		if (CurrentCar.transform.position.x > -3.7723f && CurrentCar.transform.position.x < -2.2696f) {
			currentlane = 1;
		} else if (CurrentCar.transform.position.x > -2.0485f && CurrentCar.transform.position.x < -0.165f) {
			currentlane = 2;
		} else if (CurrentCar.transform.position.x > 0.165f && CurrentCar.transform.position.x < 2.0485f) {
			currentlane = 3;
		} else if (CurrentCar.transform.position.x > 2.2696f && CurrentCar.transform.position.x < 3.7723f) {
			currentlane = 4;
		} else {
			currentlane = 0;
		}

		if (Shared.Instance.mode == 1 || Shared.Instance.mode == 3 || Shared.Instance.mode == 4) {
			for (int i = 0; i < AICars.Length; i++) {

				if(AICars[i].lane == currentlane){
					if (AICars [i].transform.position.z - CurrentCar.transform.position.z > 0 && AICars [i].transform.position.z - CurrentCar.transform.position.z < closestDistance)
					{
						closestDistance = AICars [i].transform.position.z - CurrentCar.transform.position.z;
						closestAI = AICars[i];
					}
				}
			}
		}

		if (Shared.Instance.mode == 2) {
			for (int i = 0; i < AICars2Way.Length; i++) {
				if(AICars2Way[i].lane == currentlane){
					if (AICars2Way [i].transform.position.z - CurrentCar.transform.position.z > 0 && AICars2Way [i].transform.position.z - CurrentCar.transform.position.z < closestDistance)
					{
						closestDistance = AICars2Way [i].transform.position.z - CurrentCar.transform.position.z;
						closestAI = AICars2Way[i];
					}
				}
			}
		}
		if (closestAI != null && closestDistance < 20) {
			closestAI.DecideLaneChanging();
		}

	}
	
	/// <summary>
	/// Opens the quit confirmation and saves the current sound and music settings first.
	/// </summary>
	public void OnPauseScreenQuitClick()
	{
		popup.alpha = 1;
		PauseScreen.alpha = 0;
		pause.enabled = false;
		cameraButton.enabled = false;
		PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
		PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
	}

	/// <summary>
	/// Restores listener volume when sound is on, since this scene may have muted it, then loads
	/// scene 0.
	/// </summary>
	public void OnGameOverScreenQuitClick()
	{
		if (soundstate == ToggleButtonStates.Open) {
			AudioListener.volume = 1;
		}
		
		Application.LoadLevelAsync (0);
	}

	public void PopupYesClick(){
		if (soundstate == ToggleButtonStates.Open) {
			AudioListener.volume = 1;
		}

		Application.LoadLevelAsync (0);
	}
	/// <summary>
	/// Cancel returns to the pause screen and re-enables pause and camera buttons.
	/// </summary>
	public void PopupNoClick(){
		popup.alpha = 0;
		PauseScreen.alpha = 1;
		pause.enabled = true;
		cameraButton.enabled = true;

	}

	/// <summary>
	/// Missing keys default to sound on, music on and tilt control. Hidden toggles are scaled to
	/// zero rather than deactivated.
	/// </summary>
	public void SetPreferences()
	{
		soundstate = PlayerPrefs.GetString("Sound", "ON").Equals("ON") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;	
		musicstate = PlayerPrefs.GetString("Music", "ON").Equals("ON") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;
		tiltcontrolstate = PlayerPrefs.GetString("Controller", "isTilt").Equals("isTilt") ? ToggleButtonStates.Open : ToggleButtonStates.Closed;

		if (soundstate == ToggleButtonStates.Closed) {
			TweenScale.Begin (sound.gameObject, 0, Vector3.zero);
		} else {
			TweenScale.Begin (sound.gameObject, 0, Vector3.one);
		}

		if (musicstate == ToggleButtonStates.Closed) {
			TweenScale.Begin (music.gameObject, 0, Vector3.zero);
		} else {
			TweenScale.Begin (music.gameObject, 0, Vector3.one);
		}

		if (tiltcontrolstate == ToggleButtonStates.Open) {
			TweenScale.Begin (control01.gameObject, 0, Vector3.one);
			TweenScale.Begin (control02.gameObject, 0, Vector3.zero);
		} else {
			TweenScale.Begin (control01.gameObject, 0, Vector3.zero);
			TweenScale.Begin (control02.gameObject, 0, Vector3.one);
		}
	}

	/// <summary>
	/// Sound is muted through AudioListener.volume, which the music source ignores, so music keeps
	/// playing.
	/// </summary>
	public void OnPauseSoundClick(){
		if (soundstate == ToggleButtonStates.Open) {
			TweenScale.Begin (sound.gameObject, 0, Vector3.zero);
			soundstate = ToggleButtonStates.Closed;
			PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
			AudioListener.volume = 0;

		} else {
			TweenScale.Begin (sound.gameObject, 0, Vector3.one);
			soundstate = ToggleButtonStates.Open;
			PlayerPrefs.SetString ("Sound", soundstate == ToggleButtonStates.Open ? "ON" : "OFF");
			AudioListener.volume = 1;

		}
	}

	/// <summary>
	/// Music is muted through the music source's own volume.
	/// </summary>
	public void OnPauseMusicClick(){
		if (musicstate == ToggleButtonStates.Open) {
			TweenScale.Begin (music.gameObject, 0, Vector3.zero);
			musicstate = ToggleButtonStates.Closed;
			PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
			audioS.volume = 0;
		} else {
			TweenScale.Begin (music.gameObject, 0, Vector3.one);
			musicstate = ToggleButtonStates.Open;
			PlayerPrefs.SetString ("Music", musicstate == ToggleButtonStates.Open ? "ON" : "OFF");
			audioS.volume = 1;
		}
	}

	/// <summary>
	/// Both control buttons flip the same state and swap between tilt and analog. The choice is
	/// saved at once but applied only after the reload in OnPauseScreenRaceClick.
	/// </summary>
	public void OnPauseControl01Click(){
		Debug.Log ("OPC1C");
		if (tiltcontrolstate == ToggleButtonStates.Closed) {
			TweenScale.Begin (control01.gameObject, 0, Vector3.one);
			TweenScale.Begin (control02.gameObject, 0, Vector3.zero);

			tiltcontrolstate = ToggleButtonStates.Open;

		}else {
			TweenScale.Begin (control01.gameObject, 0, Vector3.zero);
			TweenScale.Begin (control02.gameObject, 0, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;

		}

		switch (selectedCtrl) {
		case "isTilt":selectedCtrl = "isAnalog";break;
		case "isAnalog":selectedCtrl = "isTilt";break;
		}
		PlayerPrefs.SetString ("Controller", selectedCtrl);
		isControlSelected = true;
	}
	public void OnPauseControl02Click(){
		if (tiltcontrolstate == ToggleButtonStates.Open) {
			TweenScale.Begin (control01.gameObject, 0, Vector3.zero);
			TweenScale.Begin (control02.gameObject, 0, Vector3.one);
			tiltcontrolstate = ToggleButtonStates.Closed;

		} else {
			TweenScale.Begin (control01.gameObject, 0, Vector3.one);
			TweenScale.Begin (control02.gameObject, 0, Vector3.zero);
			tiltcontrolstate = ToggleButtonStates.Open;
		}
		switch (selectedCtrl) {
		case "isTilt":selectedCtrl = "isAnalog";break;
		case "isAnalog":selectedCtrl = "isTilt";break;
		}
		PlayerPrefs.SetString ("Controller", selectedCtrl);
		isControlSelected = true;
	}

	/// <summary>
	/// Steeringmode 1 means tilt and 2 means analog, and the matching entry of Ctrls is the only
	/// one activated. Any other selectedCtrl value leaves both untouched.
	/// </summary>
	void SetSelectedControl(){
		switch (selectedCtrl){
		case "isTilt":
			Shared.Instance.Steeringmode = 1;
			Ctrls [0].SetActive (true);
			Ctrls [1].SetActive (false);
			break;
		case "isAnalog":
			Shared.Instance.Steeringmode = 2;
			Ctrls [0].SetActive (false);
			Ctrls [1].SetActive (true);
			break;
		}
	}
	/// <summary>
	/// Empty handler; invoking it has no effect.
	/// </summary>
	public void nothingDone(){

	}
}
