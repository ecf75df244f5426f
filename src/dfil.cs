using UnityEngine;

/// <summary>
/// Has no fields or logic, and both Unity callbacks are empty.
/// </summary>
public class dfil : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
