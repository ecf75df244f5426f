/*
 * Holds Inspector-set references and options for spawning AI cars.
 */
using UnityEngine;

public class AICarsSpawner : MonoBehaviour
{

	public string poolName;
	private string activeCar;

	public Transform CarsSpawnPoint;
	public GameObject LastSpawnedCar;
	public Transform startPoint;
	public Transform endPoint;

	/// <summary>
	/// Starts as true unless the Inspector changes it.
	/// </summary>
	public bool spawnMore = true;

	void Start ()
	{
	}

	void Update ()
	{
	}
}
