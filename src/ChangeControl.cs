/*
 * Switches between two control-scheme objects, tilt at Ctrls[0] and analog at Ctrls[1], keyed by
 * the "Controller" preference (default "isTilt"). The ChangeCtrls button toggles the stored value
 * and reloads the scene so that Awake applies it.
 */
using UnityEngine;

public class ChangeControl : MonoBehaviour
{
	public string selectedCtrl;
	public GameObject[] Ctrls;

	// Use this for initialization
	void Awake () {
		selectedCtrl = PlayerPrefs.GetString("Controller", "isTilt");
		SetSelectedControl();
	}
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	    if (CrossPlatformInput.GetButtonDown("ChangeCtrls"))
	    {
	        switch (selectedCtrl)
	        {
                case "isTilt":
                    selectedCtrl = "isAnalog";
                    break;
                case "isAnalog":
                    selectedCtrl = "isTilt";
                    break;
	        }
            PlayerPrefs.SetString("Controller", selectedCtrl);
            Application.LoadLevelAsync(Application.loadedLevelName);
        }

	}

	void SetSelectedControl() {

        // An unrecognized stored value matches neither case, so both objects keep the active
        // states they had in the scene.
        switch (selectedCtrl) {
		case "isTilt":
            Ctrls[0].SetActive(true);
			Ctrls[1].SetActive(false);
			break;
		case "isAnalog":
            Ctrls[0].SetActive(false);
			Ctrls[1].SetActive(true);
			break;
		}
	}
}
