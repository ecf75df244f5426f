/*
 * Each frame moves this object to the car's position plus a fixed offset and copies the car's full
 * rotation, after sampling input axes chosen by Shared.Instance.Steeringmode.
 */
using UnityEngine;

public class CarCamTarget : MonoBehaviour
{


    public GameObject car;


    // Movement Properties
    private float speed = 5f;
    public float DistanceFromCar = -0.6f;
    public float HeightFromCar = -3f;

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


        // The offsets are added along world axes, so they do not turn with the car: with the
        // defaults, a car at (0, 1, 10) puts this object at (0, -2, 9.4).
        transform.position = new Vector3(car.transform.position.x, car.transform.position.y + HeightFromCar, car.transform.position.z + DistanceFromCar);
        transform.rotation = car.transform.rotation;

    }
}
