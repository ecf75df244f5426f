/*
 * Each frame tilts this object to match the car's pitch and roll while keeping its own yaw, after
 * sampling steering and throttle axes chosen by Shared.Instance.Steeringmode.
 */
using UnityEngine;

public class CarCamInteriorTarget : MonoBehaviour
{


    /// <summary>
    /// ChangeCar assigns this in Awake; Update reads it every frame, so it must be set before the
    /// first Update.
    /// </summary>
    public GameObject car;


    // Movement Properties
    private float speed = 5f;
    

    // Misc
    private float h;
    private float v;
    private bool Collide;
    private int collisionint;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (Shared.Instance.Steeringmode == 2) {
            h = CrossPlatformInput.GetAxisRaw("Horizontal1");
            v = CrossPlatformInput.GetAxis("Vertical");
        } else {
            h = CrossPlatformInput.GetAxisRaw("Horizontal");
            v = CrossPlatformInput.GetAxis("Vertical");

        }


        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        transform.eulerAngles = new Vector3(car.transform.eulerAngles.x, transform.eulerAngles.y, car.transform.eulerAngles.z);

    }
}
