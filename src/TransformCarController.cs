/*
 * Moves the player car without physics. Speed, lateral position and tilt are built up in
 * carPosition and CarRotation, and TransformCar writes them to the transform at the end of each
 * Move call. Move is driven from outside once per physics step, and velo is added to z on each
 * call. Update separately ramps the steering value from keys or on-screen buttons. Gear and engine
 * pitch follow velo thresholds, while health, isDestroyed and the spark objects are shared with
 * the collision code.
 */
using UnityEngine;
using UnityEngine.Networking;

public class TransformCarController : MonoBehaviour    
{
	Vector3 carPosition = new Vector3();
	Vector3 CarRotation;
	public float MaxSpeed, MinSpeed, MaxSteer;
	public Vector3 StartPosition;
	public bool isCarCam, UsingInteriorCam;
    public bool isBraking, isGearChanging;
    public int gear;
    public float brakeValue = 0.01f,velo;
    public float[] gearValues;
    public float health;
    public bool isDestroyed;
    public GameObject sparkLeft,sparkRight;
	public GameObject centerFrontSpark, leftFrontSpark, rightFrontSpark;
	public float distanceCovered;
    AudioSource[] sound;
	
	public bool isTimerActive;
	GameObject Cam;
   	AudioSource sounds,brakeSound;
    public float distanceSlow;
    private float diffSpeed;
	
	 public void Start () {
		carPosition = new Vector3 ();
		StartPosition = transform.position;
		health = 100;
		distanceCovered = 0;
        // Needs three AudioSources: the first is the engine and the third the brake sound.
        // diffSpeed is the speed at or above which braking plays that sound.
        sound = GetComponents<AudioSource>();
        sounds = sound[0];
         brakeSound = sound[2];
        sounds.Play();
        diffSpeed = MaxSpeed / 2;
	}   
public float singleSteer;
	public GameObject steerButtonUi;
	void Update(){
		if (Input.GetKey (KeyCode.A) || InGameNotifier.leftBtn) {
			// Steering ramps at 20 per second toward ±0.7, scaled by velo clamped to 0.5..1, so at
			// velo 0.3 the target is -0.35.
			singleSteer = Mathf.MoveTowards (singleSteer, -0.7f*Mathf.Clamp(velo,0.5f,1), 20 * Time.deltaTime);
		} else if (Input.GetKey (KeyCode.D) || InGameNotifier.rightBtn) {
			singleSteer = Mathf.MoveTowards (singleSteer, 0.7f*Mathf.Clamp(velo,0.5f,1), 20 * Time.deltaTime);
		} else {
			singleSteer = Mathf.MoveTowards(singleSteer, 0, 20 * Time.deltaTime);
			// Rigidbody velocity is cleared only while no steer key or button is held.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
		CalculateSteering ();
	}

	public void Move(float steerInput, float accelBrakeInput)
	{
		// Speed comes first because it resets yaw; steering then sets yaw again unless the car is
		// destroyed, and TransformCar applies the result last.
		CalculateSpeed (accelBrakeInput ); 
        if(!isDestroyed)
           CalculateSteering (steerInput);
        CalculateDistance();
        CalculateGear();
        CalculateSparks();
         
        TransformCar ();
        
	}
    public void CalculateDistance()
    {
        // The car counts as moving fast above a velo of about 0.153 (32/209), and distance gained
        // while slower is left out. Example: covered is 100 at z 100; slowing until z 120 sets
        // distanceSlow to 20; going fast again at z 150 gives a covered distance of 130.
        if(((int)(velo * 209))>31)
        {
            if (transform.position.z >= distanceCovered)
            {
                distanceCovered = transform.position.z -distanceSlow;
            }
        }
        else
        {
            distanceSlow = transform.position.z - distanceCovered;
        }
    }
    public void CalculateSpeed(float accelBrakeInp)
	{
        if (!isDestroyed)
        {
            // Each call, velo rises by 0.002 toward MaxSpeed and can overshoot it by one step. On
            // zero input it drifts toward MinSpeed from either side. Any input not above 0.01,
            // small positives included, brakes by brakeValue.
            if (accelBrakeInp > 0.01)
            {
                isBraking = false;
                addsound();
                 if (velo < MaxSpeed)
                {
                    velo += 0.002f;
                }
                addsound();
            }
            else if (accelBrakeInp == 0)
            {
                isBraking = false;
                if (velo > MinSpeed)
                {
                    velo -= 0.002f;
                    lesssound();
                }
                else
                {
                    velo += 0.002f;
                }
                addsound();
            }
            else
            {
                isBraking = true;
                if (velo > MinSpeed)
                {
                    velo -= brakeValue;
                    lesssound();
                }
            }

            // Hard throttle tilts the nose in 0.2 degree steps until it passes -1.5, ending near
            // -1.6; otherwise the tilt returns toward 0.
            if (accelBrakeInp > 0.16)
            {
                if (CarRotation.x > -1.5f)
                {
                    CarRotation.x -= 0.2f;
                }
            }
            else
            {
                if (CarRotation.x < 0)
                {
                    CarRotation.x += 0.2f;
                }
            }
            carPosition.z += velo;
        }
        else
        {
            // When destroyed, the car coasts, losing 0.002 per call while velo is positive.
            if (velo > 0)
            {
                velo -= 0.002f;
            }
            carPosition.z += velo;
        }

        carPosition.y = StartPosition.y;
        CarRotation.y = 0;
        CarRotation.z = 0 ;


    }

	
	
	public void CalculateSteering(float steerInp = 0)
    {
        if (!steerButtonUi.activeSelf) {
			// Without the steer buttons, device tilt overrides the value ramped in Update.
			singleSteer = Input.acceleration.x * 3.0f *Mathf.Clamp(velo,0.5f,1);
			}
        // x is rebuilt from the current transform on each call, so calls from Update and Move
        // overwrite rather than add. For example, singleSteer 0.7, MaxSteer 10 and deltaTime 0.02
        // shift the car by 0.14.
        carPosition.x = transform.position.x+ singleSteer * Time.deltaTime * MaxSteer;
        CarRotation.y = +singleSteer * Mathf.Clamp(velo,0.5f,1) * 9 + Time.deltaTime * MaxSteer;
    }


    public void CalculateGear()
    {
		// gearValues needs at least five ascending entries, and index 0 is not read. While
		// Shared.Instance.isCarCam is set the gear never changes, so that branch's pitch is reset
		// on every call.
		if (velo > gearValues[4]) {
			if (gear != 5) {
				if (!Shared.Instance.isCarCam) {
					ChangeGear (5);
				}
				sounds.pitch = 1.2f;
			}
		} else if (velo > gearValues[3]) {
			if (gear != 4) {
				if (!Shared.Instance.isCarCam) {
					ChangeGear (4);
				}
				sounds.pitch = 1.15f;
			}
		} else if (velo > gearValues[2]) {
			if (gear != 3) {
				if (!Shared.Instance.isCarCam) {
					ChangeGear (3);
				}
				sounds.pitch = 1.1f;
			}
		} else if (velo > gearValues[1]) {
			if (gear != 2) {
				if (!Shared.Instance.isCarCam) {
					ChangeGear (2);
				}
				sounds.pitch = 1.05f;
			}
		} else {
			if (gear != 1) {
				if (!Shared.Instance.isCarCam) {
					ChangeGear (1);
				}
				sounds.pitch = 1f;
			}
		} 
    }

    public void ChangeGear(int gearVal)
    {
        // isGearChanging is raised with no delay and cleared after 0.15 s. The nose kick of -0.75
        // is undone by the tilt recovery in CalculateSpeed.
        Invoke("GearChangingEffect", 0);
        gear = gearVal;
        CarRotation.x = -0.75f;
        Invoke("GearChangedEffect", 0.15f);
    }

    public void GearChangingEffect()
    {
        isGearChanging = true;
    }

    public void GearChangedEffect()
    {
        isGearChanging = false;
    }

    public void CalculateSparks()
    {
        if(!isDestroyed)
        {
            // A side spark stays lit until the car is back within ±3.5.
            if (transform.position.x > (3.5f))
            {
                sparkRight.SetActive(true);
            }
            else if (transform.position.x < (-3.5f))
            {
                sparkLeft.SetActive(true);
            }
            else
            {
                sparkRight.SetActive(false);
                sparkLeft.SetActive(false);
            }
        }
        else
        {
            sparkRight.SetActive(false);
            sparkLeft.SetActive(false);
        }
       

    }
    public void TransformCar()
    {
        transform.position = carPosition;
        transform.localRotation = Quaternion.Euler(CarRotation);
    }
    public void addsound(){
        // Pitch rises by 0.0008 per call up to about 1.4, but never in first gear; the
        // accelerating branch calls this twice.
        if(sounds.pitch<=1.4 && gear!=1){
        sounds.pitch += 0.0008f;                    
        }
    }
     public void lesssound(){
         // The brake sound starts only when braking at or above half MaxSpeed and only if it is
         // not already playing. Pitch falls by 0.009 per call down to about 1.1.
         if (velo >= diffSpeed && isBraking && !brakeSound.isPlaying) {
            brakeSound.Play();
        }
          if(sounds.pitch>=1.1f){
        sounds.pitch -= 0.009f;
        }
    }
}
