using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game's state across scenes and its saved data. Lists are kept in PlayerPrefs as comma-separated
/// strings; coins are kept under "dollar".
/// </summary>
public class Shared
{
	private static Shared instance;

	public int mode = 1;
	public string env = "01";
	public int Steeringmode = 1;
	public bool isCarCam;
	public float currency;

	public string[] carLocked;
	public string[] carColor;
	public string[] carVelocity;
	public string[] carHandling;
	public string[] carBraking;

	public static Shared Instance {
		get {
			if (instance == null) {
				instance = new Shared ();
				instance.LoadScore ();
			}
			return instance;
		}
	}

	public void LoadScore ()
	{
		currency = setup.Setup.getCoinAmount ();
	}

	public void SaveScore ()
	{
		PlayerPrefs.SetFloat ("dollar", currency);
	}

	string[] Load (string key, string defaults)
	{
		return PlayerPrefs.GetString (key, defaults).Split (',');
	}

	void Store (string key, string[] values)
	{
		PlayerPrefs.SetString (key, string.Join (",", values));
	}

	/// <summary>
	/// Car prices; cars 1 to 3 are free. "0" is unlocked.
	/// </summary>
	public void LoadData ()
	{
		carLocked = Load ("carLocked", "0,0,0,10000,15000,20000,25000,30000");
	}

	public void StoreData ()
	{
		Store ("carLocked", carLocked);
	}

	/// <summary>
	/// Paint prices of one car, one a paint; the first paint is free.
	/// </summary>
	public void loadCarColor (string car)
	{
		carColor = Load ("carColor" + car, "0,1500,2500");
	}

	public void storeCarColor (string car)
	{
		Store ("carColor" + car, carColor);
	}

	/// <summary>
	/// Top speed in units per physics step (km/h = velo * 209).
	/// </summary>
	public void LoadCarVelocity ()
	{
		carVelocity = Load ("carVelocity", "0.45,0.5,0.55,0.6,0.65,0.7,0.75,0.8");
	}

	public void StoreCarVelocity ()
	{
		Store ("carVelocity", carVelocity);
	}

	/// <summary>
	/// Steering rate.
	/// </summary>
	public void LoadCarHandling ()
	{
		carHandling = Load ("carHandling", "4,4,4.5,4.5,5,5,5.5,6");
	}

	public void StoreCarHandling ()
	{
		Store ("carHandling", carHandling);
	}

	/// <summary>
	/// Speed lost per physics step while braking.
	/// </summary>
	public void LoadCarBraking ()
	{
		carBraking = Load ("carBraking", "0.008,0.008,0.009,0.009,0.01,0.01,0.011,0.012");
	}

	public void StoreCarBraking ()
	{
		Store ("carBraking", carBraking);
	}

	/// <summary>
	/// Upgrade prices per car: "powerup1" speed, "powerup2" handling, "powerup3" braking, three tiers each;
	/// a bought tier is "0".
	/// </summary>
	public List<Dictionary<string, List<string>>> loadPowerUps (List<Dictionary<string, List<string>>> cars)
	{
		if (PlayerPrefs.HasKey ("powerUps")) {
			return JsonSerializer.Deserialize<List<Dictionary<string, List<string>>>> (PlayerPrefs.GetString ("powerUps"));
		}
		cars.Clear ();
		for (int i = 0; i < 8; i++) {
			Dictionary<string, List<string>> car = new Dictionary<string, List<string>> ();
			for (int p = 1; p <= 3; p++) {
				car ["powerup" + p] = new List<string> { "1000", "2000", "3000" };
			}
			cars.Add (car);
		}
		return cars;
	}

	public void storePowerUps (List<Dictionary<string, List<string>>> cars)
	{
		PlayerPrefs.SetString ("powerUps", JsonSerializer.Serialize (cars));
	}

	public int isRemoveAdsDone ()
	{
		return PlayerPrefs.GetInt ("noads");
	}

	public bool isMultiplier ()
	{
		return PlayerPrefs.GetInt ("multiplier") == 1;
	}
}
