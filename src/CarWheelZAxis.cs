using UnityEngine;

public class CarWheelZAxis : MonoBehaviour {

	public TransformCarController car;
	Vector3 angles = Vector3.zero;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// The negative factor spins around z the opposite way to CarWheel. A velo of 0.2 gives -10
		// degrees per frame.
		angles.z = (angles.z + (car.velo * -50)) % 360;
		transform.localRotation = Quaternion.Euler(angles);



	}

}
