/*
 * Spins this object around its local X axis every frame.
 */
using UnityEngine;

public class AICarWheel : MonoBehaviour
{
	void Update ()
	{
		// Turns 45 degrees per frame, so spin speed follows frame rate.
		transform.Rotate (-45, 0, 0);
	}
}
