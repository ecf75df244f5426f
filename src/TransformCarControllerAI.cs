/*
 * Moves a traffic car forward in +z at MaxSpeed without physics and snaps it to one of four lane
 * centres. A timer, whose range depends on the stored difficulty, starts lane changes from time to
 * time. A lane change slides x by 0.02 per step to the other lane of its pair (1 with 2, 3 with
 * 4). lane is worked out from x only while no change is running, so during a change it still names
 * the starting lane.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;

public class TransformCarControllerAI : MonoBehaviour
{
    Vector3 carPosition;
    Quaternion carRotation = Quaternion.identity;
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

        // Integer Random.Range excludes the upper bound, giving 5-24 s, 5-19 s or 3-12 s; any
        // other difficulty schedules no change.
        int difficulty =   PlayerPrefs.GetInt("Difficulty");
        if (difficulty == 1)
        {
            int rand = UnityEngine.Random.Range(5,25);
            Invoke ("DecideLaneChanging", rand);
        }
        else if (difficulty == 2)
        {
            int rand = UnityEngine.Random.Range(5, 20);
            Invoke ("DecideLaneChanging", rand);
        }
        else if (difficulty == 3)
        {
            int rand = UnityEngine.Random.Range(3, 13);
            Invoke ("DecideLaneChanging", rand);
        }
    }
    public  void DecideLaneChanging () {
    // Lanes 1 and 3 move right, and lanes 2 and 4 move left. Cancelling first keeps a single
    // pending timer when this is called early from a collision.
    if (lane == 1 || lane == 3)
    {
        ChangingLane = 1;
        
    }
    else if (lane == 2 || lane == 4)
    {
        ChangingLane = -1;
        
    }
    CancelInvoke ("DecideLaneChanging");
    int difficulty =   PlayerPrefs.GetInt("Difficulty");
     if (difficulty == 1)
        {
            int rand = UnityEngine.Random.Range(5,25);
            Invoke ("DecideLaneChanging", rand);
        }
        else if (difficulty == 2)
        {
            int rand = UnityEngine.Random.Range(5, 20);
            Invoke ("DecideLaneChanging", rand);
        }
        else if (difficulty == 3)
        {
            int rand = UnityEngine.Random.Range(3, 13);
            Invoke ("DecideLaneChanging", rand);
        }
  }
    private void FixLanes()
	{
        if (ChangingLane == 0)
        {
			
            // The bands leave gaps between lanes, and an x inside a gap keeps the previous lane.
            if (transform.position.x >(-1f*3.7723f) && transform.position.x <(-1f*2.2696f) )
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
		// With input 0, as FixedUpdate passes, z advances by MaxSpeed units per second.
		carPosition.z = transform.position.z + (accelBrakeInp + 1) * Time.deltaTime * MaxSpeed;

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
                // Lane 4 and any unset lane snap to the right-most centre.
                carPosition.x = 3.1848f;
            }
        }
        else if (ChangingLane == -1)
        {
            if (lane == 2 || lane == 1)
            {
                // The change ends once x passes the target centre. Starting from lane 2 at
                // -1.0187, x passes -3.1848 after 109 steps of 0.02.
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
		// Once ChangingLane is back at 0, this re-reads the lane from the transform.
		FixLanes();
        carPosition.y = StartPosition.y;
        // Only x, y and z are zeroed, which leaves w at 1 from Quaternion.identity, so the car
        // keeps the identity rotation.
        carRotation.x = 0;
        carRotation.y = 0;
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
			// Bumping another car reverses a change in progress; with no change running,
			// ChangingLane stays 0.
			ChangingLane = -ChangingLane;
		}
        if (coll.collider.name.Contains("Player"))
        {
            // Touching the player starts a change at once, which schedules the next one.
            DecideLaneChanging();
        }
    }

}
