// The host's part that the Unity editor would hold: the builders of scene 0 "Menu" and scene 1 "Game", with
// each script's fields set the way the scenes hold them. The tests build their scenes with these too.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// X centres of the four lanes, left to right and symmetric about x = 0; traffic names a lane 1
	/// to 4 and reads Lanes[lane - 1].
	/// </summary>
	public static readonly float[] Lanes = { -3.1848f, -1.0187f, 1.0187f, 3.1848f };

	public static void Register()
	{
		PlayerLoop.RegisterLevel(0, "Menu", BuildMenu);
		PlayerLoop.RegisterLevel(1, "Game", BuildGame);
	}

	/// <summary>
	/// The position is set after the parent, so x and z are offsets from it, with y always 0.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// The collider is width across, 1.5 high and length along z; the object comes back so calls
	/// nest, as in Box(Make(...), 1.6f, 3.8f).
	/// </summary>
	static GameObject Box(GameObject go, float width, float length)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(width, 1.5f, length);
		return go;
	}

	/// <summary>
	/// Reaches non-public fields too; a name the script lacks makes GetField return null and the
	/// call throw.
	/// </summary>
	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}

	// Each NGUI field of the script not set yet, and each array of them, gets fresh objects named after the
	// field; panels other than those shown start hidden.
	static void Widgets(MonoBehaviour script, params string[] shown)
	{
		// GetFields() with no flags lists public fields only, so non-public widget fields stay
		// unset.
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// A field already holding an object is kept, so a builder can set one first; only
			// types that are or derive from the four NGUI bases are filled.
			if (f.GetValue(script) != null || !new[] { typeof(UIRect), typeof(UIButton), typeof(UITweener), typeof(UIPlayTween) }.Any(t => t.IsAssignableFrom(type))) continue;
			// Arrays get three items, DayRewards five; a single field also goes through a one-item
			// array so one loop serves both.
			Array items = Array.CreateInstance(type, f.FieldType.IsArray ? (f.Name == "DayRewards" ? 5 : 3) : 1);
			for (int i = 0; i < items.Length; i++)
			{
				// Array items are numbered from 0, so DayRewards gives DayRewards0 to DayRewards4,
				// each a child of the script's object.
				Component c = Make(f.FieldType.IsArray ? f.Name + i : f.Name, script.transform).AddComponent(type);
				// Hidden means alpha 0, which the host's show command leaves out of its panel
				// list.
				if (c is UIPanel panel && !shown.Contains(f.Name)) panel.alpha = 0;
				items.SetValue(c, i);
			}
			f.SetValue(script, f.FieldType.IsArray ? items : items.GetValue(0));
		}
	}

	/// <summary>
	/// Both builders call this first, so each scene gets its own Store filled from setup.Setup.
	/// </summary>
	static void DoNotEdit()
	{
		Store store = Make("DoNotEdit").AddComponent<Store>();
		store.IOSLeaderboard1 = setup.Setup.getIOSLeaderboard1();
		store.IOSLeaderboard2 = setup.Setup.getIOSLeaderboard2();
		store.IOSLeaderboard3 = setup.Setup.getIOSLeaderboard3();
		store.AndroidLeaderboard1 = setup.Setup.getAndroidLeaderboard1();
		store.AndroidLeaderboard2 = setup.Setup.getAndroidLeaderboard2();
		store.AndroidLeaderboard3 = setup.Setup.getAndroidLeaderboard3();
		store.GoogleAdsIOS = setup.Setup.getGoogleAdsIOS();
		store.GoogleAdsAndroid = setup.Setup.getGoogleAdsAndroid();
		store.IOSURL = setup.Setup.getIOSURL();
		store.AndroidURL = setup.Setup.getAndroidURL();
		store.CoinAmount = setup.Setup.getCoinAmount();
	}

	public static void BuildMenu()
	{
		DoNotEdit();
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		ButtonsNotifier buttons = menu.AddComponent<ButtonsNotifier>();
		Widgets(buttons, "MainMenu", "Background");
		buttons.obj = Make("IAP").AddComponent<Sdkbox.IAP>();
		buttons.CashSound = new AudioClip();
		buttons.cars = new Sprite[8];
		foreach (UI2DSprite day in buttons.DayRewards) day.color = new Color(0.5f, 0.5f, 0.5f, 1);

		CarSelector selector = Make("CarSelector").AddComponent<CarSelector>();
		// Names run Car01 to Car08; "Car0" + i holds only while i is one digit.
		selector.cars = Enumerable.Range(1, 8).Select(i => Make("Car0" + i, selector.transform)).ToArray();
	}

	static TransformCarController PlayerCar(int number, GameObject steerButtons, Transform[] pivots)
	{
		// Each player car starts on the third lane, x = 1.0187, with a 1.6 by 3.8 collider.
		GameObject go = Box(Make("PlayerCar0" + number, null, Lanes[2]), 1.6f, 3.8f);
		TransformCarController car = go.AddComponent<TransformCarController>();
		for (int i = 0; i < 3; i++) go.AddComponent<AudioSource>();
		go.AddComponent<Rigidbody>();
		car.gearValues = new[] { 0f, 0.2f, 0.3f, 0.4f, 0.5f };
		car.steerButtonUi = steerButtons;
		// Each spark starts inactive and goes to the controller field of the same name, so these
		// strings must match its field names.
		foreach (string spark in new[] { "sparkLeft", "sparkRight", "centerFrontSpark", "leftFrontSpark", "rightFrontSpark" })
		{
			GameObject s = Make(spark, go.transform);
			s.SetActive(false);
			Set(car, spark, s);
		}
		CarUserControl control = go.AddComponent<CarUserControl>();
		// Pivot order is start, spawn point, end, as BuildGame fills its array.
		control.envStartPivot = pivots[0];
		control.carsSpawnPoint = pivots[1];
		control.envEndPivot = pivots[2];
		Make("WheelFront", go.transform).AddComponent<CarWheel>().car = car;
		Make("WheelRear", go.transform).AddComponent<CarWheel>().car = car;
		Make("WheelFrontSide", go.transform).AddComponent<CarWheelZAxis>().car = car;
		Make("WheelRearSide", go.transform).AddComponent<CarWheelZAxis>().car = car;
		Make("NearMiss", go.transform).AddComponent<colliderControl>();
		Make("Body", go.transform).AddComponent<VehicleRenderers>();
		return car;
	}

	static GameObject TrafficCar(string name, string tag, int lane, float z)
	{
		// lane runs 1 to 4; any other value falls outside Lanes and throws.
		GameObject go = Box(Make(name, null, Lanes[lane - 1], z), 1.6f, 3.8f);
		go.tag = tag;
		Make("Wheel", go.transform).AddComponent<AICarWheel>();
		Make("WheelSide", go.transform).AddComponent<AICarWheelZAxis>();
		return go;
	}

	public static void BuildGame()
	{
		DoNotEdit();
		GameObject notifierObject = Make("InGameNotifier");
		notifierObject.AddComponent<AudioSource>();
		InGameNotifier game = notifierObject.AddComponent<InGameNotifier>();
		GameObject nearTrans = Make("neartrans");
		nearTrans.AddComponent<UIPlayTween>();
		// Set before Widgets, which then keeps this label rather than making a new one.
		game.nearTransGameUI = Make("SpeedTimerLabel", nearTrans.transform).AddComponent<UILabel>();
		game.nearTransGameUI.text = "0";
		Widgets(game, "healthPanel", "scorePanel");
		// distance exists only once Widgets has run, so this line must stay after it.
		game.distance.text = "0";
		game.replaybut = Make("replaybut", notifierObject.transform);
		game.uiMove = Make("uiMove", notifierObject.transform);
		game.hornAudio = Make("Horn", notifierObject.transform).AddComponent<AudioSource>();

		GameObject[] ctrls = { Make("TiltControls"), Make("AnalogControls") };
		game.Ctrls = ctrls;
		Make("ChangeControl").AddComponent<ChangeControl>().Ctrls = ctrls;

		Transform[] pivots = { Make("EnvStartPivot").transform, Make("CarsSpawnPoint").transform, Make("EnvEndPivot").transform };
		// All eight cars share the analog control object as steer buttons and the same pivots;
		// ChangeCar lists them in this order.
		game.PlayerCars = Enumerable.Range(1, 8).Select(i => PlayerCar(i, ctrls[1], pivots)).ToArray();
		ChangeCar changeCar = Make("ChangeCar").AddComponent<ChangeCar>();
		changeCar.Cars = game.PlayerCars.Select(c => c.gameObject).ToArray();
		changeCar.gui = changeCar.gameObject.AddComponent<CarGUI>();
		changeCar.DummyCameraTarget = Make("CarCamTarget").AddComponent<CarCamTarget>();
		changeCar.DummyCameraTarget2 = Make("CarCamInteriorTarget").AddComponent<CarCamInteriorTarget>();

		// Road templates stand under an inactive holder, as prefabs stand outside a scene.
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		ChangeEnv changeEnv = Make("ChangeEnv").AddComponent<ChangeEnv>();
		changeEnv.Envs = Enumerable.Range(1, 3).Select(i => Make("Env0" + i, prefabs.transform)).ToArray();
		foreach (GameObject env in changeEnv.Envs)
		{
			// Walls at x = ±4.6 have inner faces at 4.1; a 1.6-wide car centred on the outer lane
			// at 3.1848 reaches 3.9848 and clears them.
			Box(Make("LeftSide", env.transform, -4.6f), 1, 100000);
			Box(Make("RightSide", env.transform, 4.6f), 1, 100000);
		}

		// One car per lane at z = 40 + 20 × lane: 60, 80, 100 and 120.
		game.AICars = Enumerable.Range(1, 4).Select(lane => TrafficCar("AICar" + lane, "AICars", lane, 40 + 20 * lane).AddComponent<TransformCarControllerAI>()).ToArray();
		game.AICars2Way = new[] { 3, 4 }.Select(lane => TrafficCar("AICar2Way" + lane, "AICars", lane, 20 + 30 * lane).AddComponent<TransformCarControllerAI>()).ToArray();
		// Oncoming cars stand on lanes 1 and 2 at z = 150 and 300, tagged "CarsOp" rather than
		// "AICars".
		game.AICars2WayOp = new[] { 1, 2 }.Select(lane => TrafficCar("OncomingCar" + lane, "CarsOp", lane, 150 * lane).AddComponent<TransformCarControllerAI2Way>()).ToArray();
		foreach (TransformCarControllerAI ai in game.AICars.Concat(game.AICars2Way)) ai.MaxSpeed = 8;
		foreach (TransformCarControllerAI2Way ai in game.AICars2WayOp) ai.MaxSpeed = 10;

		GameObject interior = Make("InteriorCamera");
		interior.AddComponent<SteeringwheelPlayer>().Steeringwheel = Make("SteeringWheel", interior.transform);
		interior.SetActive(false);
		// Index 0 is the inactive interior camera, index 1 the other.
		game.Cameras = new[] { interior, Make("Camera") };

		GameObject skid = Make("SkidMark", Make("SkidMarks").transform);
		skid.AddComponent<Renderer>();
		SkidTrail trail = skid.AddComponent<SkidTrail>();
		Set(trail, "persistTime", 1f);
		Set(trail, "fadeDuration", 2f);
	}
}
