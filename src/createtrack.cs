/*
 * Streams the driving scene at decreasing z beyond the camera. It recycles a fixed pool of road
 * patches, moves pooled traffic cars and scenery into place, spawns collectible prefabs and stages
 * an airplane fly-by. Awake reads per-level numbers from the game dictionary. Start picks the
 * environment values and starts three repeating timers, and Update cancels those timers once the
 * race is over or cleared. Each spawner returns early while gameplayUI.isGamePaused is set, and
 * the road, prop and traffic pools are reused in array order through their own cursor fields.
 */
using UnityEngine;

public class createtrack : MonoBehaviour
{

    public GameObject carTrack;
    string[] strGoEnvObject;
    string[] collectibles;

    string[] arrTrafficCars;
    float roadBoundary;
    /// <summary>
    /// Public static counters that Start resets to zero. cntRoadPatch grows in AddRoad and
    /// cntEnvObjects grows in AddEnvObject. totalTrafficVehicles grows once per placed car, and
    /// AddTrafficVehicles refuses any batch that would push it above 12.
    /// </summary>
    public static int cntRoadPatch, cntEnvObjects, totalTrafficVehicles;
    int addTrafficVehicleInterval, trafficVehicleLoopMin, trafficVehicleLoopMax, addCollectibleInterval;
    /// <summary>
    /// Lane cursor kept across AddTrafficVehicles calls, so a new batch continues the lane cycle
    /// from where the last batch stopped.
    /// </summary>
    int nextCar;
    /// <summary>
    /// Distance along -z for the next road patch, held as a positive number. It is negated when
    /// used and grows by 516 for each recycled patch.
    /// </summary>
    int AddRoadDist = 1032;
    int AddEnvObjectDist = 100;
    /// <summary>
    /// Collectibles appear this many units past the camera along -z.
    /// </summary>
    int AddCollectibleDist = 800;
    float trackYPos;
    /// <summary>
    /// Set by AirPlane to front, back, left or right to record which fly-by was staged last.
    /// </summary>
    public static string planePosition;
    public GameObject[] trafficCars, trackProps, trackPatch;
    /// <summary>
    /// Cursor into trafficCars. It wraps to 0 after the last element, so cars are reused in array
    /// order.
    /// </summary>
    int countTrafficCars;
    System.Random rnd = new System.Random();

    public GameObject airplane;
    int distBetCarMin, distBetCarMax;
    int trackCount;
    int propCount;


	void Awake()
	{
		// Runs in Awake so the intervals are already read when Start hands them to
		// InvokeRepeating.
		setLevelDefaults(levelselection.selectedLevel);
	}


    // Use this for initialization
    void Start()
    {
        cntRoadPatch = 0;
        cntEnvObjects = 0;
        totalTrafficVehicles = 0;
        // In the bridge environment every road patch is placed at y -6.58. In all others it is
        // placed at y 0.
        if (carselection.selectedEnv == "bridge")
        {
            trackYPos = -6.58f;

        }
        else
        {
            trackYPos = 0;
        }

        collectibles = new string[] { "collectibles_apple", "collectibles_cake", "collectibles_kiwi", "collectibles_pizza", "collectibles_sodacan", "collectibles_coin" };

        // An environment outside these five cases leaves roadBoundary at 0 and both name arrays
        // null.
        switch (carselection.selectedEnv)
        {
            case ("snow"):
                // roadBoundary is the half-width used for collectible x positions, so in snow they
                // spread from -5.6 to 5.6.
                roadBoundary = 5.6f;
                strGoEnvObject = new string[] { "sn_tree1", "sn_tree2", "sn_tree3" };
                arrTrafficCars = new string[] { "traffice_car_0", "traffice_car_1", "traffice_car_2", "traffice_car_3",
                                   "traffice_car_18","traffice_car_6","traffice_car_4","traffice_car_19"
                };
                break;
            case ("bridge"):
                roadBoundary = 3.5f;
                strGoEnvObject = new string[] { "br_barrels", "br_barrelswithboat", "br_hut", "br_ship1", "br_ship2", "br_ship3" };
                arrTrafficCars = new string[] { "traffice_car_0", "traffice_car_1", "traffice_car_2", "traffice_car_3",
                                   "traffice_car_5","traffice_car_7","traffice_car_9","traffice_car_16"
                };
                break;
            case ("city"):
                roadBoundary = 7.6f;
                strGoEnvObject = new string[] { "ct_house1", "ct_house2", "ct_house3", "ct_house4", "ct_house5", "ct_house6", "ct_house7" };
                arrTrafficCars = new string[] { "traffice_car_0", "traffice_car_1", "traffice_car_2", "traffice_car_3",
                                   "traffice_car_8","traffice_car_10","traffice_car_14","traffice_car_17","traffice_car_13"
                };
                break;
            case ("jungle"):
                roadBoundary = 6.5f;
                strGoEnvObject = new string[] { "jn_env1", "jn_env2", "jn_env3" };
                arrTrafficCars = new string[] { "traffice_car_0", "traffice_car_1", "traffice_car_2", "traffice_car_3",
                                   "traffice_car_12","traffice_car_9","traffice_car_18","traffice_car_7","traffice_car_19"
                };
                break;
            case ("dry"):
                roadBoundary = 4.5f;
                strGoEnvObject = new string[] { "dr_env1", "dr_env2", "dr_env3", "dr_env4" };
                arrTrafficCars = new string[] { "traffice_car_0", "traffice_car_1", "traffice_car_2", "traffice_car_3",
                                   "traffice_car_15","traffice_car_11","traffice_car_5","traffice_car_16"
                };
                break;
        }
        // All three timers start after a delay of 10, 10 and 25 seconds. The traffic and
        // collectible intervals come from setLevelDefaults, and the airplane repeats every 25
        // seconds.
        InvokeRepeating("AddTrafficVehicles", 10, addTrafficVehicleInterval);
        InvokeRepeating("AddCollectibles", 10, addCollectibleInterval);
        InvokeRepeating("AirPlane", 25, 25);
    }

    void setLevelDefaults(string level)
    {
        // Each value is parsed with int.Parse, which throws on any entry that is not a plain
        // integer and stops Awake before the remaining defaults are set.
        addTrafficVehicleInterval = int.Parse(CommonFunctions.getGameDictionaryData(level + "_trafficecarinterval"));
        trafficVehicleLoopMin = int.Parse(CommonFunctions.getGameDictionaryData(level + "_trafficecarloopmin"));
        trafficVehicleLoopMax = int.Parse(CommonFunctions.getGameDictionaryData(level + "_trafficecarloopmax"));
        addCollectibleInterval = int.Parse(CommonFunctions.getGameDictionaryData(level + "_collectibleinterval"));
        distBetCarMin = int.Parse(CommonFunctions.getGameDictionaryData(level + "_trafficecardistmin"));
        distBetCarMax = int.Parse(CommonFunctions.getGameDictionaryData(level + "_trafficecardistmax"));
    }

    // Update is called once per frame
    void Update()
    {
        // The invokes are cancelled by method name, so renaming a spawner means changing these
        // strings and the InvokeRepeating calls together.
        if (carscript.isGameOver == true || carscript.isLevelCleared == true)
        {
            CancelInvoke("AddTrafficVehicles");
            CancelInvoke("AddCollectibles");
            CancelInvoke("AirPlane");
        }
    }

    void FixedUpdate()
    {
        // Checks one patch per step in array order, so the pool must be ordered as laid on the
        // road. A passed patch jumps to -AddRoadDist and the next target is 516 further: starting from
        // 1032, patches land at z -1032, -1548, -2064. After the last slot, one step only resets
        // trackCount.
        if (trackCount < trackPatch.Length)
        {
            if (trackPatch[trackCount].transform.position.z >= Camera.main.transform.position.z + 300)
            {
                trackPatch[trackCount].transform.position = new Vector3(0, trackYPos, -AddRoadDist);
                trackCount++;
                AddRoadDist += 516;
            }
        }
        else
            trackCount = 0;
    }



    void AirPlane()
    {
        int planeToBeDisplayed;
        // The number is drawn before the pause check. Range with int bounds excludes 4, so each of
        // the four branches below is equally likely.
        planeToBeDisplayed = UnityEngine.Random.Range(0, 4);

        if (gameplayUI.isGamePaused == true)
            return;
        CommonFunctions.PlaySound(GameObject.Find("scenesounds/snd_airplane").GetComponent<AudioSource>());
        if (planeToBeDisplayed == 0)
        {
            createtrack.planePosition = "front";
            airplane.SetActiveRecursively(true);
            // The front fly-by starts 800 units past the camera along -z, at a random x from -9 to
            // 9 and height 10, with no rotation.
            airplane.transform.position = new Vector3(UnityEngine.Random.Range(-9, 10), 10, (Camera.main.transform.position.z - 800));
            airplane.transform.rotation = Quaternion.identity;
        }
        else if (planeToBeDisplayed == 1)
        {
            createtrack.planePosition = "back";
            airplane.SetActiveRecursively(true);
            // The back fly-by starts 100 units behind the camera along +z and is turned 180
            // degrees about y.
            airplane.transform.position = new Vector3(UnityEngine.Random.Range(-9, 10), 10, Camera.main.transform.position.z + 100);
            airplane.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else if (planeToBeDisplayed == 2)
        {
            createtrack.planePosition = "left";
            airplane.SetActiveRecursively(true);

            // Side fly-bys start 26 units out on x and 50 units past the camera. They are yawed to
            // cross toward x 0, banked 27 degrees and scaled to 1.1.
            airplane.transform.position = new Vector3(26, 8.66f, Camera.main.transform.position.z - 50);
            airplane.transform.rotation = Quaternion.Euler(0, -90, -27);
            airplane.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else if (planeToBeDisplayed == 3)
        {
            createtrack.planePosition = "right";
            airplane.SetActiveRecursively(true);
            airplane.transform.localPosition = new Vector3(-26, 8.66f, Camera.main.transform.position.z - 50);
            airplane.transform.rotation = Quaternion.Euler(0, 90, -27);
            airplane.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        // The texture is picked from airplane_0 to airplane_2, because the int upper bound 3 is
        // excluded.
        airplane.GetComponent<Renderer>().material.mainTexture = Resources.Load("airplaneTex/airplane_" + UnityEngine.Random.Range(0, 3)) as Texture;
    }

    void AddCollectibles()
    {

        if (gameplayUI.isGamePaused == true)
            return;

        // The prefab name is one of the six collectibles entries. Its x is a float in
        // [-roadBoundary, roadBoundary], because float Range includes both ends.
        Instantiate(Resources.Load("prefabs/collectibles/" +
            collectibles[UnityEngine.Random.Range(0, collectibles.Length)]),
            new Vector3(UnityEngine.Random.Range(-roadBoundary, roadBoundary), 0, Camera.main.transform.position.z - AddCollectibleDist),
            Quaternion.identity);

    }



    /// <summary>
    /// Performs the same recycle step as FixedUpdate but without the camera-distance check, and it
    /// also counts the patch in cntRoadPatch.
    /// </summary>
    void AddRoad()
    {

        if (gameplayUI.isGamePaused == true)
            return;

        if (trackCount < trackPatch.Length)
        {
            trackPatch[trackCount].transform.position = new Vector3(0, trackYPos, -AddRoadDist);
            trackCount++;
            AddRoadDist += 516;
            cntRoadPatch++;
        }
        else
            trackCount = 0;
    }

    void AddEnvObject()
    {
        if (gameplayUI.isGamePaused == true)
            return;

        // Activates the next pooled prop and centres it at x 0, 300 units past the camera. A call
        // that finds the cursor past the end only rewinds it, yet still increments cntEnvObjects.
        if (propCount < trackProps.Length)
        {
            trackProps[propCount].SetActiveRecursively(true);
            trackProps[propCount].transform.position = new Vector3(0, 0, Camera.main.transform.position.z - 300);
            propCount++;

        }
        else
            propCount = 0;
        cntEnvObjects++;
    }


    void AddTrafficVehicles()
    {

        int noOfCarsDisplaySide = 0;
        float carDistance = 0;
        Vector3 carTrackPos;
        int randTrafficCar;
        int AddCarDist;
        int nextLane = 0;
        int iCount;
        Quaternion carTrackQuaternion;
        string tag;
        int noOfCarsToDisplay;


        // Range with int bounds excludes the max, so with loopmin 2 and loopmax 5 a batch holds 2
        // to 4 cars.
        noOfCarsToDisplay = UnityEngine.Random.Range(trafficVehicleLoopMin, trafficVehicleLoopMax);
        // Skips the whole batch when it would push the live count past 12, while the game is
        // paused, or while speed is below half of carMaxSpeed. For example, 10 live cars and a
        // batch of 3 is refused.
        if (totalTrafficVehicles + noOfCarsToDisplay > 12 || gameplayUI.isGamePaused == true || carscript.carSpeed < carscript.carMaxSpeed / 2)
            return;



        // Sets how many lanes the cars cycle through in each environment. Any other environment
        // leaves 0.
        switch (carselection.selectedEnv)
        {
            case ("bridge"):
                noOfCarsDisplaySide = 2;
                break;

            case ("city"):
                noOfCarsDisplaySide = 4;
                break;

            case ("dry"):
                noOfCarsDisplaySide = 2;
                break;

            case ("snow"):
                noOfCarsDisplaySide = 3;
                break;

            case ("jungle"):
                noOfCarsDisplaySide = 3;
                break;

            default:
                break;
        }

        randTrafficCar = rnd.Next(0, trafficCars.Length);
        // Sets the batch anchor. The upper bound of rnd.Next is exclusive, so the first car lands
        // 500 to 599 units past the camera, floored to an int.
        AddCarDist = Mathf.FloorToInt(Camera.main.transform.position.z - rnd.Next(500, 600));

        for (iCount = 0; iCount < noOfCarsToDisplay; iCount++)
        {
            if (nextCar < noOfCarsDisplaySide)
            {
                nextLane = nextCar;
                nextCar++;
            }
            else
            {
                nextCar = 0;
            }

            // The lane index is turned into an x offset by CommonFunctions.getVehiclePos.
            carDistance = CommonFunctions.getVehiclePos(nextLane);

            // Exact float comparison against a fixed set of x values. Any x in this set is tagged
            // carontrack_right, and every other x is tagged carontrack_left.
            if (carDistance == -2.2f || carDistance == -2.5f || carDistance == -6.74f || carDistance == -2.78f || carDistance == 0)
            {
                tag = "carontrack_right";
            }
            else
            {
                tag = "carontrack_left";
            }

            carTrackQuaternion = Quaternion.Euler(new Vector3(0, 180, 0));

            // Each later car moves further along -z by iCount times a fresh random gap, drawn from
            // distBetCarMin up to but not including distBetCarMax. With an anchor of -1550, iCount
            // 2 and a gap of 40, the car lands at z -1630.
            carTrackPos = new Vector3(carDistance, 0, AddCarDist - (iCount * UnityEngine.Random.Range(distBetCarMin, distBetCarMax)));

            // Takes the next pooled car in array order regardless of its current state, then
            // activates it, places it, turns it 180 degrees about y and retags it.
            trafficCars[countTrafficCars].SetActiveRecursively(true);
            trafficCars[countTrafficCars].transform.position = carTrackPos;
            trafficCars[countTrafficCars].transform.rotation = carTrackQuaternion;
            trafficCars[countTrafficCars].tag = tag;

            totalTrafficVehicles++;

            if (countTrafficCars < trafficCars.Length - 1)
            {
                countTrafficCars++;
            }
            else
            {
                countTrafficCars = 0;
            }


        }
    }
}
