/*
 * Plays races in the game scene and checks what the player sees and what is saved: traffic lane
 * changes, the horn, environment and car switches, the countdown, driving, scoring, collisions,
 * the game-over pay-out, pause, cameras, sharing, replay and leaderboards. Race(n) starts a race
 * in mode n and returns its InGameNotifier, whose public fields expose cars, labels and screens,
 * and PlayerLoop advances time. Several actions reload the scene, so those tests look up the new
 * InGameNotifier with Find rather than reusing the old reference.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void TrafficCarChangesLaneAfterDecideLaneChanging()
	{
		InGameNotifier game = Race(1);
		TransformCarControllerAI car = game.AICars[0];
		// The first traffic car starts in lane 1; DecideLaneChanging carries it to lane 2, at
		// Lanes[1], within three seconds and straightens its rotation.
		Assert.Equal(1, car.lane);

		car.DecideLaneChanging();
		PlayerLoop.Run(3);
		Assert.Equal(2, car.lane);
		Assert.Equal(Scenes.Lanes[1], car.transform.position.x, 3);
		Assert.Equal(Quaternion.identity, car.transform.rotation);

		// Touching a car halfway back to lane 1 turns it round to lane 2.
		car.DecideLaneChanging();
		PlayerLoop.Run(0.5f);
		TransformCarControllerAI other = game.AICars[1];
		// Unity reports contacts only when a Rigidbody takes part, so the second car gets one
		// before it is moved onto the turning car.
		other.gameObject.AddComponent<Rigidbody>();
		other.transform.position = car.transform.position;
		PlayerLoop.Run(3);
		Assert.Equal(0, car.ChangingLane);
		Assert.Equal(2, car.lane);
		Assert.Equal(Scenes.Lanes[1], car.transform.position.x, 3);
	}

	[Fact]
	public void HornInTimedModeSendsTheNearestCarAheadInTheLaneAway()
	{
		InGameNotifier game = Race(3);
		TransformCarControllerAI ahead = game.AICars[2];
		// In mode 3 the car 10 ahead in lane 3 (Lanes[2]) is sent off with ChangingLane 1, while a
		// car 5 behind in that lane is left alone.
		ahead.transform.position = new Vector3(Scenes.Lanes[2], 0, game.PlayerCars[0].transform.position.z + 10);

		TransformCarControllerAI behind = game.AICars[3];
		behind.transform.position = new Vector3(Scenes.Lanes[2], 0, game.PlayerCars[0].transform.position.z - 5);
		behind.lane = 3;

		game.OnHornPress();
		Assert.Equal(1, ahead.ChangingLane);
		Assert.Equal(0, behind.ChangingLane);
	}

	[Fact]
	public void ChangeEnvButtonRebuildsTheRaceWithTheNextEnvironment()
	{
		Race(1);
		Assert.NotNull(GameObject.Find("Env01(Clone)"));

		// Within 0.1 s the next environment is saved as 02, the old clone is gone and the new one
		// is spawned.
		new CrossPlatformInput.VirtualButton("ChangeEnv", false).Pressed();
		PlayerLoop.Run(0.1f);
		Assert.Equal("02", PlayerPrefs.GetString("SelectedEnv"));
		Assert.Null(GameObject.Find("Env01(Clone)"));
		Assert.NotNull(GameObject.Find("Env02(Clone)"));
	}
}

public class RaceJobTests : GameTest
{
	[Fact]
	public void StartShowsTheSavedCarEnvironmentAndControlsThenCountsDown()
	{
		// Saved car 03 maps to PlayerCars[2], the analog controller shows Ctrls[1], mode 1 uses
		// only the one-way traffic list, and MaxSpeed stays 0 during the countdown.
		PlayerPrefs.SetString("SelectedCar", "03");
		PlayerPrefs.SetString("Controller", "isAnalog");
		PlayerPrefs.SetInt("ReplayState", 1);
		Shared.Instance.env = "02";
		Shared.Instance.mode = 1;
		InGameNotifier game = Load<InGameNotifier>(1);
		TransformCarController car = game.PlayerCars[2];
		Assert.True(car.gameObject.activeSelf);
		Assert.False(game.PlayerCars[0].gameObject.activeSelf);
		Assert.Same(car, Find<CarGUI>().car);
		Assert.Same(car.gameObject, Find<CarCamTarget>().car);
		Assert.Same(car.gameObject, Find<CarCamInteriorTarget>().car);
		Assert.NotNull(GameObject.Find("Env02(Clone)"));
		Assert.True(game.Ctrls[1].activeSelf);
		Assert.False(game.Ctrls[0].activeSelf);
		Assert.True(game.AICars[0].gameObject.activeSelf);
		Assert.False(game.AICars2WayOp[0].gameObject.activeSelf);
		Assert.Equal(0, car.MaxSpeed);

		// count3 shows by 0.5 s and gives way to count2 by 1.5 s; by 3.7 s the analog tuning,
		// steering mode 2 and, with ReplayState 1, recording are on.
		PlayerLoop.Run(0.5f);
		Assert.Equal(1, game.count3.alpha);
		PlayerLoop.Run(1);
		Assert.Equal(1, game.count2.alpha);
		Assert.Equal(0, game.count3.alpha);
		PlayerLoop.Run(2.2f);
		Assert.Equal(0.55f, car.MaxSpeed);
		Assert.Equal(4.5f, car.MaxSteer);
		Assert.Equal(0.009f, car.brakeValue);
		Assert.Equal(2, Shared.Instance.Steeringmode);
		Assert.True(Everyplay.IsRecording());
	}

	[Fact]
	public void DrivingMovesTheCarAndItsLabelsWheelsAndFollowers()
	{
		PlayerPrefs.SetString("Controller", "isAnalog");
		InGameNotifier game = Race(1);
		TransformCarController car = game.PlayerCars[0];
		CrossPlatformInput.SetAxis("Vertical", 1);
		PlayerLoop.Run(3);
		Assert.True(car.velo > 0.3f);
		// Speed shows the integer part of velo × 209, so velo 0.5 reads 104; score is distance
		// divided by 10 in integers, so 1234 reads 123. The camera target trails 0.6 behind and
		// the spawn point sits 90 ahead.
		Assert.Equal(((int)(car.velo * 209)).ToString(), game.speed.text);
		Assert.NotEqual("0", game.distance.text);
		Assert.Equal(((int)car.distanceCovered / 10).ToString(), game.score.text);
		Assert.True(car.gear >= 2);
		Assert.True(car.GetComponent<AudioSource>().pitch > 1);
		Assert.NotEqual(Quaternion.identity, car.GetComponentInChildren<CarWheel>().transform.localRotation);
		Assert.Equal(car.transform.position.z - 0.6f, Find<CarCamTarget>().transform.position.z, 3);
		Assert.Equal(car.transform.position.z + 90, car.GetComponent<CarUserControl>().carsSpawnPoint.position.z, 3);

		float x = car.transform.position.x;
		game.leftBtnDown();
		PlayerLoop.Run(0.2f);
		game.leftBtnUp();
		Assert.True(car.transform.position.x < x - 0.1f);

		float velo = car.velo;
		// Full reverse counts as braking; the exterior target copies the car's rotation, the
		// interior one only its pitch, with yaw 0.
		CrossPlatformInput.SetAxis("Vertical", -1);
		PlayerLoop.Run(0.5f);
		Assert.True(car.isBraking);
		Assert.True(car.velo < velo - 0.1f);
		Assert.Equal(car.transform.rotation, Find<CarCamTarget>().transform.rotation);
		Vector3 pitch = car.transform.eulerAngles, interior = Find<CarCamInteriorTarget>().transform.eulerAngles;
		Assert.Equal(pitch.x, interior.x, 3);
		Assert.Equal(0, interior.y, 3);
	}

	[Fact]
	public void OvertakesNearMissesAndTopSpeedAreCounted()
	{
		InGameNotifier game = Race(1);
		TransformCarController car = game.PlayerCars[0];
		// A traffic car 2 behind in the right lane counts as one overtake within 0.7 s; moving it
		// level and then 10 behind across two frames counts one near miss.
		car.transform.position = new Vector3(1.5f, 0, car.transform.position.z);
		TransformCarControllerAI right = game.AICars[3];
		right.transform.position = new Vector3(Scenes.Lanes[3], 0, car.transform.position.z - 2);
		PlayerLoop.Run(0.7f);
		Assert.Equal("1", game.overtakeLabel.text);

		right.transform.position = new Vector3(Scenes.Lanes[3], 0, car.transform.position.z);
		PlayerLoop.Frame();
		right.transform.position = new Vector3(Scenes.Lanes[3], 0, car.transform.position.z - 10);
		PlayerLoop.Frame();
		Assert.Equal("1", game.nearTransGameUI.text);

		CrossPlatformInput.SetAxis("Vertical", 1);
		car.velo = car.MaxSpeed;
		PlayerLoop.Run(1);
		Assert.Equal("01.0s", game.topSpeedLabel.text);
	}

	[Fact]
	public void CollisionsCostHealthDownToZeroAndAnOncomingCarDestroys()
	{
		InGameNotifier game = Race(1);
		TransformCarController car = game.PlayerCars[0];
		TransformCarControllerAI ahead = game.AICars[2];
		// A car 1 ahead hits within 0.04 s: health falls to 80, speed to just above MinSpeed.
		// Scraping at x = 3.9 costs 10 more and stores Collision = 1; with 15 left a hit stops
		// health at 0 and destroys the car, and in mode 2 an oncoming car destroys it within a
		// frame.
		ahead.transform.position = new Vector3(Scenes.Lanes[2], 0, car.transform.position.z + 1);
		PlayerLoop.Run(0.04f);
		Assert.Equal(80, car.health);
		Assert.InRange(car.velo, car.MinSpeed, car.MinSpeed + 0.003f);
		Assert.True(car.centerFrontSpark.activeSelf);
		Assert.True(car.GetComponents<AudioSource>()[1].isPlaying);

		ahead.transform.position = new Vector3(Scenes.Lanes[2], 0, car.transform.position.z + 50);
		PlayerLoop.Frame();
		car.transform.position = new Vector3(3.9f, 0, car.transform.position.z);
		PlayerLoop.Frame();
		Assert.Equal(70, car.health);
		Assert.Equal(1, PlayerPrefs.GetInt("Collision"));

		car.health = 15;
		car.transform.position = new Vector3(Scenes.Lanes[2], 0, car.transform.position.z);
		ahead.transform.position = new Vector3(Scenes.Lanes[2], 0, car.transform.position.z + 1);
		PlayerLoop.Run(0.04f);
		Assert.Equal(0, car.health);
		Assert.True(car.isDestroyed);

		game = Race(2);
		car = game.PlayerCars[0];
		car.transform.position = new Vector3(Scenes.Lanes[0], 0, car.transform.position.z);
		game.AICars2WayOp[0].transform.position = car.transform.position + new Vector3(0, 0, 2);
		PlayerLoop.Frame();
		Assert.True(car.isDestroyed);
	}

	[Fact]
	public void GameOverShowsEachMoneyLineDoubledByTheMultiplierAndSavesAndReports()
	{
		Load<ButtonsNotifier>(0);
		// With multiplier 1 the money sum is doubled: distance pays km × 10, so 3.2 km pays 32,
		// and two near misses pay 40. Lines summing to 100 show 200, raise the 5000 coins to 5200
		// and become the highscore and leaderboard score.
		PlayerPrefs.SetInt("multiplier", 1);
		InGameNotifier game = Race(1);
		CrossPlatformInput.SetAxis("Vertical", 1);
		PlayerLoop.Run(5);
		game.nearTransGameUI.text = "2";
		game.PlayerCars[0].isDestroyed = true;
		PlayerLoop.Frame();

		Assert.Equal(1, game.GameOverScreen.alpha);
		Assert.Equal(game.distance.text + " KM", game.GameOverDistance.text);
		Assert.Equal((float.Parse(game.distance.text) * 10).ToString("f0"), game.GameOverDistanceMoney.text);
		Assert.Equal("40", game.nearTransitionMoney.text);
		float lines = float.Parse(game.GameOverDistanceMoney.text) + float.Parse(game.overtakeMoney.text) + float.Parse(game.totalSpeedMoney.text) + 40;
		Assert.Equal(2 * lines, float.Parse(game.totalMoney.text));
		Assert.Equal(5000 + 2 * lines, PlayerPrefs.GetFloat("dollar"));
		Assert.Equal(((int)(2 * lines)).ToString(), game.totalHighscore.text);
		Assert.Equal((long)(2 * lines), ((GooglePlayGames.PlayGamesPlatform)Social.Active).scores["com.example.oneway"]);
		Assert.False(Everyplay.IsRecording());
	}

	[Fact]
	public void PauseStopsTimeAndResumesOrReloadsWithNewControls()
	{
		// Pausing sets timeScale 0, so the car stays put, and pauses recording; resuming restores
		// 1.3, not 1.
		PlayerPrefs.SetInt("ReplayState", 1);
		PlayerPrefs.SetInt("Difficulty", 2);
		InGameNotifier game = Race(1);
		TransformCarController car = game.PlayerCars[0];
		game.OnPauseClick();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, game.PauseScreen.alpha);
		Assert.True(Everyplay.IsPaused());
		float z = car.transform.position.z;
		PlayerLoop.Run(1);
		Assert.Equal(z, car.transform.position.z);
		game.OnPauseSoundClick();
		game.OnPauseMusicClick();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));

		game.OnPauseScreenRaceClick();
		Assert.Equal(1.3f, Time.timeScale);
		Assert.False(Everyplay.IsPaused());
		PlayerLoop.Run(0.1f);
		Assert.True(car.transform.position.z > z);

		// Choosing a control while paused makes the resume button reload the scene with that
		// control; quit asks first, No returns to the pause screen and Yes loads Menu.
		game.OnPauseClick();
		game.OnPauseControl01Click();
		game.OnPauseScreenRaceClick();
		PlayerLoop.Frame();
		InGameNotifier reloaded = Find<InGameNotifier>();
		Assert.NotSame(game, reloaded);
		Assert.True(reloaded.Ctrls[1].activeSelf);

		reloaded.OnPauseClick();
		reloaded.OnPauseScreenQuitClick();
		Assert.Equal(1, reloaded.popup.alpha);
		reloaded.PopupNoClick();
		Assert.Equal(1, reloaded.PauseScreen.alpha);
		reloaded.PopupYesClick();
		PlayerLoop.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraButtonSwitchesCameras()
	{
		InGameNotifier game = Race(1);
		// The first click shows Cameras[0] and sets isCarCam; the second goes back to Cameras[1].
		game.OnChangeCameraClick();
		Assert.True(game.Cameras[0].activeSelf);
		Assert.False(game.Cameras[1].activeSelf);
		Assert.True(Shared.Instance.isCarCam);
		game.OnChangeCameraClick();
		Assert.True(game.Cameras[1].activeSelf);
		Assert.False(Shared.Instance.isCarCam);
	}

	[Fact]
	public void RaceAgainReloadsTheRace()
	{
		InGameNotifier game = Race(1);
		game.PlayerCars[0].isDestroyed = true;
		PlayerLoop.Frame();
		game.OnGameOverScreenRaceClick();
		PlayerLoop.Frame();
		InGameNotifier again = Find<InGameNotifier>();
		Assert.NotSame(game, again);
		Assert.Equal(0, again.GameOverScreen.alpha);
	}

	[Fact]
	public void ShareLogsInAndSharesTheScoreWithTheStoreLink()
	{
		Load<ButtonsNotifier>(0);
		InGameNotifier game = Race(1);
		// Output captures what FBShares prints; sharing logs in with publish_actions before
		// posting the store link and current score.
		string output = Output(game.FBShares);
		Assert.True(Facebook.Unity.FB.IsLoggedIn);
		Assert.Contains("publish_actions", Facebook.Unity.AccessToken.CurrentAccessToken.Permissions);
		Assert.Contains("shared https://play.google.com/store/apps/details?id=YOUR_ID", output);
		Assert.Contains("I just scored " + game.score.text + " points", output);
	}

	[Fact]
	public void ReplayButtonFollowsReplayStateAndPlaysTheLastRecording()
	{
		PlayerPrefs.SetInt("ReplayState", 0);
		Assert.False(Race(1).replaybut.activeSelf);

		PlayerPrefs.SetInt("ReplayState", 1);
		InGameNotifier game = Race(1);
		Assert.True(game.replaybut.activeSelf);
		game.PlayerCars[0].isDestroyed = true;
		PlayerLoop.Frame();
		Assert.Contains("playing the last recording", Output(game.onReplayClicked));
	}

	[Fact]
	public void LeaderboardShowsTheModesBoard()
	{
		Load<ButtonsNotifier>(0);
		InGameNotifier game = Race(2);
		Assert.Contains("leaderboard com.example.twoway", Output(game.onLeaderBoard));
	}

	[Fact]
	public void ChangeCarAndChangeCtrlsButtonsSaveTheNextChoiceAndReload()
	{
		// ChangeCar saves 02 and the reloaded race points CarGUI at PlayerCars[1]; with no saved
		// controller, ChangeCtrls saves isAnalog.
		Race(1);
		new CrossPlatformInput.VirtualButton("ChangeCar", false).Pressed();
		PlayerLoop.Frame();
		Assert.Equal("02", PlayerPrefs.GetString("SelectedCar"));
		Assert.Same(Find<InGameNotifier>().PlayerCars[1], Find<CarGUI>().car);

		new CrossPlatformInput.VirtualButton("ChangeCtrls", false).Pressed();
		PlayerLoop.Frame();
		Assert.Equal("isAnalog", PlayerPrefs.GetString("Controller"));
		Assert.True(Find<InGameNotifier>().Ctrls[1].activeSelf);
	}

	[Fact]
	public void AdsPopupNoHidesIt()
	{
		InGameNotifier game = Race(1);
		game.popupAds.alpha = 1;
		game.onAdsPurchaseNo();
		Assert.Equal(0, game.popupAds.alpha);
	}
}
