using UnityEngine;

public class CarWheel : MonoBehaviour {

	public TransformCarController car;
	Vector3 angles = Vector3.zero;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// At velo 0.2 the wheel turns 10 degrees per frame. The % 360 keeps the angle bounded.
		angles.x = (angles.x + (car.velo * 50)) % 360;
		transform.localRotation = Quaternion.Euler(angles);
	

	}

}
