/*
 * Chooses which of eight car objects is live and keeps that choice across scene reloads. Awake
 * reads the id saved under "SelectedCar" (default "01"), and SetSelectedCar activates that car,
 * deactivates the others, and points the GUI and both camera targets at it. When the ChangeCar
 * button is pressed, Update advances the id, saves it and reloads the current scene, so the new
 * car is applied by the next Awake rather than in place.
 */
using UnityEngine;

public class ChangeCar : MonoBehaviour
{
	public string selectedCar;
	/// <summary>
	/// Must hold at least eight entries, because every case in SetSelectedCar touches indices 0
	/// through 7.
	/// </summary>
	public GameObject[] Cars;
	public CarGUI gui;
    /// <summary>
    /// Both camera targets read their car field in Update, and setting it here in Awake means it is
    /// ready before their first frame.
    /// </summary>
    public CarCamTarget DummyCameraTarget;
    public CarCamInteriorTarget DummyCameraTarget2;

	// Use this for initialization
	void Awake () {
		selectedCar = PlayerPrefs.GetString("SelectedCar", "01");
		SetSelectedCar();
	}
	
	// Update is called once per frame
	void Update () {

	    if (CrossPlatformInput.GetButtonDown("ChangeCar"))
	    {
	        // The button cycles only through 01 to 04; 05 to 08 are applied only if the stored
	        // preference already holds one of them. Any id not listed keeps its value, and the
	        // scene still reloads.
	        switch (selectedCar)
	        {
                case "01":
                    selectedCar = "02";
                    break;
                case "02":
                    selectedCar = "03";
                    break;
                case "03":
                    selectedCar = "04";
                    break;
                case "04":
                    selectedCar = "01";
                    break;
	        }
            PlayerPrefs.SetString("SelectedCar", selectedCar);
            // Awake reassigns selectedCar from PlayerPrefs, so the saved value is what takes
            // effect after the reload.
            Application.LoadLevelAsync(Application.loadedLevelName);
        }

	}

	/// <summary>
	/// Maps the id "0N" to index N-1: for "03", Cars[2] becomes active, the other seven become
	/// inactive, and gui.car gets that car's TransformCarController. An unmatched id changes
	/// nothing and leaves the earlier active states and references as they were.
	/// </summary>
	void SetSelectedCar() {

        switch (selectedCar) {
		case "01":
			Cars[0].SetActive(true);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[0].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[0];
            DummyCameraTarget2.car = Cars[0];
            break;
		case "02":
			Cars[0].SetActive(false);
			Cars[1].SetActive(true);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[1].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[1];
            DummyCameraTarget2.car = Cars[1];
            break;
		case "03":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(true);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[2].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[2];
            DummyCameraTarget2.car = Cars[2];
            break;
		case "04":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(true);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[3].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[3];
            DummyCameraTarget2.car = Cars[3];

            break;
		case "05":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(true);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[4].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[4];
            DummyCameraTarget2.car = Cars[4];
            break;
		case "06":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(true);
			Cars[6].SetActive(false);
			Cars[7].SetActive(false);
			gui.car = Cars[5].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[5];
            DummyCameraTarget2.car = Cars[5];
            break;
		case "07":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(true);
			Cars[7].SetActive(false);
			gui.car = Cars[6].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[6];
            DummyCameraTarget2.car = Cars[6];
            break;
		case "08":
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);
			Cars[4].SetActive(false);
			Cars[5].SetActive(false);
			Cars[6].SetActive(false);
			Cars[7].SetActive(true);
			gui.car = Cars[7].GetComponent<TransformCarController>();
            DummyCameraTarget.car = Cars[7];
            DummyCameraTarget2.car = Cars[7];
            break;
		}
	}
}
