/*
 * Checks separate game parts in a running scene: a virtual button's lifetime, Setup values that
 * PlayerPrefs keys override, the car selector and wheel visuals, the per-call rules of
 * TransformCarController.Move, traffic lane keeping, and the ChangeCar and ChangeCtrls buttons.
 * Each test sets input through CrossPlatformInput or direct calls, advances time with
 * PlayerLoop.Frame or PlayerLoop.Run, and only then asserts, so the order of input, stepping and
 * checks matters.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	/// <summary>
	/// Presses its virtual button on every Update, so one Update before a frame is enough for
	/// GetButtonDown to report it.
	/// </summary>
	class PressedButton : AbstractButton
	{
		public override void Update() { m_Button.Pressed(); }
	}

	[Fact]
	public void AbstractButtonRegistersAVirtualButtonUntilDisabled()
	{
		PressedButton button = new PressedButton();
		button.Enable("Horn", false, new Rect(0, 0, 64, 64));
		button.Update();
		// The press only shows in GetButtonDown after a frame has passed; Disable removes the
		// named button, so the same query then reads false.
		PlayerLoop.Frame();
		Assert.True(CrossPlatformInput.GetButtonDown("Horn"));
		button.Disable();
		Assert.False(CrossPlatformInput.GetButtonDown("Horn"));
	}

	[Fact]
	public void SetupPrefersThePlayerPrefsKeyToTheAssetsValue()
	{
		// With no PlayerPrefs key the getter returns the Setup asset's value; once the key is set
		// it wins, and SetGoogleAdsIOS writes that key so the static getter reads it back.
		Assert.Equal("com.example.twoway", setup.Setup.getIOSLeaderboard2());
		PlayerPrefs.SetString("IOSLeaderboard2", "board-2");
		Assert.Equal("board-2", setup.Setup.getIOSLeaderboard2());
		PlayerPrefs.SetFloat("dollar", 12);
		Assert.Equal(12, setup.Setup.getCoinAmount());

		ScriptableObject.CreateInstance<setup.Setup>().SetGoogleAdsIOS("unit-7");
		Assert.Equal("unit-7", PlayerPrefs.GetString("GoogleAdsIOS"));
		Assert.Equal("unit-7", setup.Setup.getGoogleAdsIOS());
	}

	[Fact]
	public void CarSelectorRenderersWheelsAndSteeringWheelFollowTheirCar()
	{
		// In the menu scene only the first car is active.
		Load<ButtonsNotifier>(0);
		Assert.NotNull(GameObject.Find("Car01"));
		Assert.Null(GameObject.Find("Car02"));

		InGameNotifier game = Race(1);
		TransformCarController car = game.PlayerCars[0];
		// After the camera switch, one second of full throttle and right steer must turn the
		// player's wheels, an AI car's wheels and the steering wheel away from identity, while the
		// body keeps the car's z to three places.
		game.OnChangeCameraClick();
		CrossPlatformInput.SetAxis("Vertical", 1);
		CrossPlatformInput.SetAxis("Horizontal", 1);
		PlayerLoop.Run(1);
		CrossPlatformInput.SetAxis("Horizontal", 0);
		Assert.Equal(car.transform.position.z, car.transform.FindChild("Body").position.z, 3);
		Assert.NotEqual(Quaternion.identity, car.GetComponentInChildren<CarWheelZAxis>().transform.localRotation);
		Assert.NotEqual(Quaternion.identity, game.AICars[0].GetComponentInChildren<AICarWheel>().transform.localRotation);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("SteeringWheel").transform.localRotation);
	}
}

public class RuleTests : GameTest
{
	[Fact]
	public void CarSpeedBranchesDistanceThresholdSparksAndTilt()
	{
		TransformCarController car = Race(1).PlayerCars[0];
		// Move adds 0.002 per call: at 0.3, full throttle gives 0.302 and no throttle holds 0.3,
		// yet at 0.1 no throttle still rises to 0.102; a throttle of 0.005 counts as braking and
		// takes brakeValue off.
		car.velo = 0.3f;
		car.Move(0, 1);
		Assert.Equal(0.302f, car.velo, 4);
		car.Move(0, 0);
		Assert.Equal(0.3f, car.velo, 4);
		car.velo = 0.1f;
		car.Move(0, 0);
		Assert.Equal(0.102f, car.velo, 4);
		car.velo = 0.3f;
		car.Move(0, 0.005f);
		Assert.True(car.isBraking);
		Assert.Equal(0.3f - car.brakeValue, car.velo, 4);

		// At 0.1 two moves add no distance, while at 0.3 they do.
		car.velo = 0.1f;
		float covered = car.distanceCovered;
		car.Move(0, 0);
		car.Move(0, 0);
		Assert.Equal(covered, car.distanceCovered);
		car.velo = 0.3f;
		car.Move(0, 0);
		car.Move(0, 0);
		Assert.True(car.distanceCovered > covered);

		// At x = 3.6 only the right spark is on and back at the centre it goes off; an
		// accelerometer tilt of -0.5 then moves the car past x = -0.1 within 0.2 s.
		car.transform.position = new Vector3(3.6f, 0, car.transform.position.z);
		car.Move(0, 0);
		Assert.True(car.sparkRight.activeSelf);
		Assert.False(car.sparkLeft.activeSelf);
		car.transform.position = new Vector3(0, 0, car.transform.position.z);
		car.Move(0, 0);
		Assert.False(car.sparkRight.activeSelf);

		Input.acceleration = new Vector3(-0.5f, 0, 0);
		PlayerLoop.Run(0.2f);
		Input.acceleration = Vector3.zero;
		Assert.True(car.transform.position.x < -0.1f);
	}

	[Fact]
	public void TrafficKeepsItsLaneInTheGapsAndChangesLaneInSteps()
	{
		InGameNotifier game = Race(1);
		TransformCarControllerAI second = game.AICars[1];
		// Lanes are numbered from 1 while Scenes.Lanes is indexed from 0: a car dropped at x =
		// -2.1 snaps to lane 2 at Lanes[1]. The fourth car moves 0.02 a frame toward lower x and
		// ends in lane 3.
		second.transform.position = new Vector3(-2.1f, 0, second.transform.position.z);
		PlayerLoop.Frame();
		Assert.Equal(2, second.lane);
		Assert.Equal(Scenes.Lanes[1], second.transform.position.x, 4);

		TransformCarControllerAI fourth = game.AICars[3];
		fourth.DecideLaneChanging();
		Assert.Equal(-1, fourth.ChangingLane);
		PlayerLoop.Frame();
		Assert.Equal(Scenes.Lanes[3] - 0.02f, fourth.transform.position.x, 4);
		PlayerLoop.Run(2.5f);
		Assert.Equal(0, fourth.ChangingLane);
		Assert.Equal(3, fourth.lane);
	}

	[Fact]
	public void ChangeCarCyclesTheFirstFourAndChangeControlTogglesTiltAndAnalog()
	{
		// Car 04 cycles to 01, but car 07 lies past the first four and stays 07; from analog,
		// ChangeCtrls saves isTilt and shows Ctrls[0].
		PlayerPrefs.SetString("SelectedCar", "04");
		Race(1);
		new CrossPlatformInput.VirtualButton("ChangeCar", false).Pressed();
		PlayerLoop.Frame();
		Assert.Equal("01", PlayerPrefs.GetString("SelectedCar"));

		PlayerPrefs.SetString("SelectedCar", "07");
		PlayerPrefs.SetString("Controller", "isAnalog");
		InGameNotifier game = Race(1);
		Assert.True(game.PlayerCars[6].gameObject.activeSelf);
		new CrossPlatformInput.VirtualButton("ChangeCar", false).Pressed();
		PlayerLoop.Frame();
		Assert.Equal("07", PlayerPrefs.GetString("SelectedCar"));
		new CrossPlatformInput.VirtualButton("ChangeCtrls", false).Pressed();
		PlayerLoop.Frame();
		Assert.Equal("isTilt", PlayerPrefs.GetString("Controller"));
		Assert.True(Find<InGameNotifier>().Ctrls[0].activeSelf);
		Assert.False(Find<InGameNotifier>().Ctrls[1].activeSelf);
	}
}
