/*
 * Each frame turns the Steeringwheel about its local Y axis by raw horizontal input times speed.
 * Steering mode 2 reads the Horizontal1 axis instead, and the wheel does not turn while the
 * Collision preference is 1.
 */
using UnityEngine;

public class SteeringwheelPlayer : MonoBehaviour {

	public GameObject Steeringwheel;
	private float h;
	public bool Collide;

	int collisionint;
	
	
	public float speed = 1.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Shared.Instance.Steeringmode == 2) {
			h = CrossPlatformInput.GetAxisRaw ("Horizontal1");

		 } else  {
			h = CrossPlatformInput.GetAxisRaw ("Horizontal"); 
		 }


		collisionint = PlayerPrefs.GetInt ("Collision");
		
		if (collisionint == 1) {

		}
		else{
		Steeringwheel.transform.Rotate (0, h * speed, 0);
		}
	}
}
