/*
 * Drives the player's car. Each frame it reads the steering and throttle axes and moves three
 * environment pivots along with the car's z. Each physics step it hands that input to the
 * TransformCarController on the same object. Collisions cut health, light the controller's spark
 * objects and play a hit sound. Car hits also hold speed at MinSpeed for a second through isHit
 * and a timer that restarts on each hit.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System;

[RequireComponent(typeof(TransformCarController))]
public class CarUserControl : MonoBehaviour
{
    TransformCarController car2;
    TransformCarController car; 
    public Transform envStartPivot, carsSpawnPoint, envEndPivot;
    Rigidbody coll;
    public GameObject gameEnd;
    GameObject Wheel;
    bool isHit;
    AudioSource[] sound;
    AudioSource sounds;
    float h, v;


    private void Awake()
    {
        // get the car controller
        car = GetComponent<TransformCarController>();
    }

    void Start()
    {
        sound = GetComponents<AudioSource>();
        // Needs at least two AudioSources on this object; the controller uses the first and third.
        sounds = sound[1];
        
    }

    private void Update()
    {
        // The pivots stay at x and y zero, sitting 5 units behind the car and 90 and 190 units
        // ahead of it.
        envStartPivot.position = new Vector3(0, 0, transform.position.z -5);
        carsSpawnPoint.position = new Vector3(0, 0, transform.position.z +90);
        envEndPivot.position = new Vector3(0, 0, transform.position.z + 190);
        if (Shared.Instance.Steeringmode == 2)
        {
            h = CrossPlatformInput.GetAxis("Horizontal1");
            v = CrossPlatformInput.GetAxis("Vertical");
        }
        else
        {
            h = CrossPlatformInput.GetAxis("Horizontal");
            v = CrossPlatformInput.GetAxis("Vertical");
        }
    }

    private void FixedUpdate()
    {
     
        // pass the input to the car!
        if(isHit)
        {
            // This is re-applied every physics step while isHit is set, so the car stays slow
            // until StopHitEffect runs one second after the last car hit.
            car.velo = car.MinSpeed;
        }

        if(car.health==0)
        {
            // The collision clamps below stop health at exactly 0; outside modes 1 and 2, zero
            // health does not destroy the car.
            if(Shared.Instance.mode == 1 || Shared.Instance.mode == 2){
            car.isDestroyed = true;
            }             
        }
      
        car.Move(h, v);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.name.Contains("Car"))
        {
            if (col.collider.tag.Contains("CarsOp"))
            {
                car.isDestroyed = true;
				Debug.Log("destroyed");
            }
            isHit = true;
            // Restarting the timer means repeated hits extend the slowdown to one second after the
            // latest hit.
            CancelInvoke("StopHitEffect");
            Invoke("StopHitEffect", 1);
            // Damage clamps at zero: health 15 becomes 0 and health 50 becomes 30.
            car.health = (car.health > 20) ? car.health - 20 : 0;
            // Beyond z 0.1 the centre spark lights. Otherwise the side comes from the other car's
            // x, and the right spark lights only when that car lies more than 1 unit to the right.
            if (transform.position.z > 0.1f)
            {

                car.centerFrontSpark.SetActive(true);
                Invoke("StopCenterSpark", 0.5f);
            }
            else
            {
                if (col.gameObject.transform.position.x - transform.position.x > 1)
                {
                    car.rightFrontSpark.SetActive(true);
                    Invoke("StopRightSpark", 0.5f);
                }
                else
                {
                    car.leftFrontSpark.SetActive(true);
                    Invoke("StopLeftSpark", 0.5f);
                }
            }
            StartCoroutine("Vibrate");
        }
        if (col.collider.name.Contains("Side"))
        {
            PlayerPrefs.SetInt("Collision", 1);
            car.health = (car.health > 10) ? car.health - 10 : 0;
            StartCoroutine("Vibrate");
        }
    }

    public IEnumerator Vibrate()
    {
        sounds.Play();
        yield return null;
    }

    void OnCollisionExit(Collision col)
    {
        // Any contact ending clears the flag, even one that was not a side hit.
        PlayerPrefs.SetInt("Collision", 0);
        if (col.collider.name.Contains("Car"))
        {
            StopRightSpark();
            StopLeftSpark();
        }
    }
    public void StopRightSpark()
    {
        car.rightFrontSpark.SetActive(false);
    }
    public void StopLeftSpark()
    {
        car.leftFrontSpark.SetActive(false);
    }
    public void StopCenterSpark()
    {
        car.centerFrontSpark.SetActive(false);
    }
    public void StopHitEffect()
    {
        isHit = false;
    }
}
