using UnityEngine;

public class CarSelector : MonoBehaviour
{

    public GameObject[] cars;
    public string selectedCar = "01";

    void Awake()
    {
        for (int i = 0; i < cars.Length; i++) {
            cars[i].gameObject.SetActive(false);
        }

        // Needs a direct child named "Car" + selectedCar, e.g. "Car01". It is shown after every
        // listed car is hidden.
        GameObject activeCar = transform.FindChild("Car" + selectedCar).gameObject;
        activeCar.SetActive(true);
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
