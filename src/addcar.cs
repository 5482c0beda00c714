using UnityEngine;

public class addcar : MonoBehaviour
{
    private GameObject playerCar;
    private GameObject finishLine;
    private string carname;
    private float LevelDistance;

    // Use this for initialization
    void Awake()
    {
        carname = carselection.selectedCar;
        // The prefab must sit under a Resources folder at prefabs/playercars with the selected
        // name; if none exists the cast yields null and the next line throws.
        playerCar = Instantiate(Resources.Load("prefabs/playercars/" + carname), new Vector3(0, 0, 172), Quaternion.identity) as GameObject;
        // Other scripts may look the car up by this name.
        playerCar.name = "playercar";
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
