/*
 * Spins this object around its local Z axis every frame.
 */
using UnityEngine;

public class AICarWheelZAxis : MonoBehaviour
{
	void Update ()
	{
		// Turns 45 degrees per frame, so spin speed follows frame rate.
		transform.Rotate (0, 0, -45);
	}
}
