/*
 * Controls an oncoming traffic car. Like the one-way controller, it snaps to four lane centres and
 * slides between lanes 1 and 2 or 3 and 4. It moves toward -z instead, and schedules changes every
 * 10 to 19 seconds whatever the difficulty. Touching the player starts a change at once and sets
 * isCollide, which nothing here resets.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;

public class TransformCarControllerAI2Way : MonoBehaviour
{
    Vector3 carPosition;
    public bool isCollide;
    Quaternion carRotation;
    public float MaxSpeed,MaxSteer;
    public Vector3 StartPosition;
    public int lane;
	public int ChangingLane;
	float lastPos;
    public void Start()
    {
        FixLanes();
		carPosition = new Vector3 ();
		StartPosition = transform.position;

        // Integer Random.Range excludes 20, so the first change comes after 10 to 19 seconds.
        int rand = UnityEngine.Random.Range(10,20);
        Invoke ("DecideLaneChanging", rand);
    }
    public  void DecideLaneChanging () {
    if (lane == 1 || lane == 3)
    {
        ChangingLane = 1;
        
    }
    else if (lane == 2 || lane == 4)
    {
        ChangingLane = -1;
        
    }
		// Cancelling before rescheduling means an early call from a collision leaves a single
		// pending timer.
		CancelInvoke ("DecideLaneChanging");
		Invoke ("DecideLaneChanging", UnityEngine.Random.Range(10,20));
    }

    private void FixLanes()
	{
        if (ChangingLane == 0)
        {
			
            // An x inside a gap between the bands leaves lane unchanged.
            if (transform.position.x > (-1f*3.7723f) && transform.position.x <(-1f*2.2696f) )
            {
				lane = 1;
            }
            else if (transform.position.x > (-1f*2.0485f) && transform.position.x < (-1f*0.165f))
            {
                    lane = 2;
            }
            else if (transform.position.x > (0.165f) && transform.position.x < (2.0485f))
            {
                    lane = 3;
            }
            else if (transform.position.x >(2.2696f) && transform.position.x <(3.7723f) )
            {
                    lane = 4;
            }
				
        }
    }  


    void FixedUpdate () { Move (0, 0); }

    public void Move(float steerInput, float accelBrakeInput)
	{
		CalculateSpeed(accelBrakeInput); 
		TransformCar (); 
	} 

    public void CalculateSpeed(float accelBrakeInp)
	{
		// Subtracting moves the car toward -z, at MaxSpeed units per second with input 0.
		carPosition.z = transform.position.z - (accelBrakeInp + 1) * Time.deltaTime * MaxSpeed;

        if (ChangingLane == 0)
        {
            if (lane == 1)
            {
                carPosition.x = -1*3.1848f;
            }
            else if (lane == 2)
            {
                carPosition.x = -1*1.0187f;
            }
            else if (lane == 3)
            {
                carPosition.x = 1.0187f;
            }
            else
            {
                // Lane 4 and any unset lane use the right-most centre.
                carPosition.x = 3.1848f;
            }
        }
        else if (ChangingLane == -1)
        {
            if (lane == 2 || lane == 1)
            {
                // During a change, lane still holds the starting lane, so each pair shares one
                // target: -3.1848 for lanes 1 and 2, 1.0187 for lanes 3 and 4.
                if (carPosition.x < ( -1*3.1848f))
                {
                    ChangingLane = 0;
                }
                else
                {
                    carPosition.x -= 0.02f;
                }
            }
            else if (lane == 4 || lane == 3)
            {
                if (carPosition.x < (1.0187f))
                {
                    ChangingLane = 0;
                }
                else
                {
                    carPosition.x -= 0.02f;
                }
            }
        }
        else if (ChangingLane == 1)
        {
            if (lane == 1 || lane == 2)
            {
                if (carPosition.x > (-1*1.0187f ))
                {
                    ChangingLane = 0;
                }
                else
                {
                    carPosition.x += 0.02f;
                }
            }
            else if (lane == 3 || lane == 4)
            {
                // A change to the right ends once x passes -1.0187 or 3.1848, which takes about
                // 109 steps of 0.02.
                if (carPosition.x > (3.1848f))
                {
                    ChangingLane = 0;
                }
                else
                {
                    carPosition.x += 0.02f;
                }
            }
        }
		FixLanes();
        carPosition.y = StartPosition.y;
        // Components are written straight into the quaternion, whose field starts from the default
        // of all zeros.
        carRotation.x = 0;
        carRotation.y = 180;
		carRotation.z = 0;
	}

	public void CalculateSteering(float steerInp) {
		carPosition.x = transform.position.x + steerInp * Time.deltaTime * MaxSteer;
    }
    public void TransformCar()
	{
		transform.position = carPosition;
        transform.rotation = carRotation;
    }


    void OnCollisionEnter(Collision coll)
    {
        if (coll.collider.name.Contains ("Car"))
		{
            Debug.Log(coll.collider.name);
			// A car hit reverses a change in progress; a value of 0 stays 0.
			ChangingLane = -ChangingLane;
		}
        if (coll.collider.name.Contains("Player"))
        {           
            DecideLaneChanging();
            isCollide = true;
        }
    }
}
