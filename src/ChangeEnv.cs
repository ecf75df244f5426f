using UnityEngine;

public class ChangeEnv : MonoBehaviour
{
	public string selectedEnv;
	public GameObject[] Envs;

	// Use this for initialization
	void Awake () {
		// Taken from Shared.Instance.env, not read from PlayerPrefs here.
		selectedEnv = Shared.Instance.env;
		SetSelectedEnv();
	}
	
	// Update is called once per frame
	void Update () {

	    if (CrossPlatformInput.GetButtonDown("ChangeEnv"))
	    {
	        switch (selectedEnv)
	        {
                case "01":
                    selectedEnv = "02";
                    break;
                case "02":
                    selectedEnv = "03";
                    break;
                case "03":
                    selectedEnv = "01";
                    break;
	        }
            // Stored under "SelectedEnv" and in Shared.Instance.env, which Awake reads when the scene
            // reloads to instantiate the new environment.
            PlayerPrefs.SetString("SelectedEnv", selectedEnv);
            Shared.Instance.env = selectedEnv;
            Application.LoadLevelAsync(Application.loadedLevelName);
        }

	}

	/// <summary>
	/// Each call adds a fresh copy of the prefab. An unknown value adds none.
	/// </summary>
	void SetSelectedEnv() {
		switch (selectedEnv) {
		case "01":
                Instantiate(Envs[0]);
                break;
		case "02":
                Instantiate(Envs[1]);
                break;
		case "03":
                Instantiate(Envs[2]);
                break;
		}
	}
}
