/*
 * Holds one reference to a car controller and has no behaviour of its own.
 */
using UnityEngine;

public class CarGUI : MonoBehaviour
{
	public TransformCarController car;
}
