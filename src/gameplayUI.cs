/*
 * Runs the in-race HUD. It routes touch events from the assigned colliders to press and release
 * handlers, drives the pause, game-over, level-cleared and game-completed panels with iTween
 * slides, and applies the speed boost. A press highlights a button's material, and a release
 * restores it or animates it before the button's name picks the action. isGamePaused is a static
 * flag set here and checked by the spawners in createtrack. The disabled object is activated
 * alongside each panel.
 */
using UnityEngine;

public class gameplayUI : MonoBehaviour
{
    public  ObserverCollider[] allColliders;
    GameObject pauseMenu, gameOverMenu, levelClearedMenu, gameCompleted;
    GameObject disabled;
    GameObject goDisp, goPause;
    /// <summary>
    /// Static so that createtrack's spawners skip work while the pause menu is open. It is cleared
    /// by doResume or by a restart.
    /// </summary>
    public static bool isGamePaused = false;
    float speedBooster;
    AudioSource auBtnClick;


    public static bool isToMenu;



    // Use this for initialization

    void Awake()
    {
	    Debug.Log (levelselection.selectedLevel);
    }

    void Start()
    {
        foreach (ObserverCollider iter_coll in allColliders)
        {
            iter_coll.TouchDown += new ObserverColliderTouchEventHandler(processButtonsDown);
            iter_coll.TouchUp += new ObserverColliderTouchEventHandler(processButtonsUp);
        }

        auBtnClick = GameObject.Find("scenesounds/snd_btnclick").GetComponent<AudioSource>();

        disabled = GameObject.Find("disabled");

        goDisp = GameObject.Find("gameplayUI/disp");
        goPause = GameObject.Find("gameplayUI/PauseButton1");



        pauseMenu = GameObject.Find("pausemenu");
        gameOverMenu = GameObject.Find("gameover");
        levelClearedMenu = GameObject.Find("levelcleared");
        gameCompleted = GameObject.Find("gamecompleted");

        // Boost added per press, read per car from the game dictionary. float.Parse throws if the
        // entry is not a number.
        speedBooster = float.Parse(CommonFunctions.getGameDictionaryData(carselection.selectedCar + "speedbuster"));

        // Chooses between two layouts for the distance display and the pause button, split at a
        // screen width of 1000 pixels.
        if (Screen.width >= 1000)
        {
            goDisp.transform.localPosition = new Vector3(571, 91, 0);
            goPause.transform.localPosition = new Vector3(-21, 12, -10);
        }
        else
        {
            goDisp.transform.localPosition = new Vector3(567, 91, 0);
            goPause.transform.localPosition = new Vector3(-18.7f, 12, -10);
        }


        // Starts hidden. Pausing and each end panel reactivate it, and both touch handlers ignore
        // touches on it.
        disabled.SetActiveRecursively(false);
    }





    public void processButtonsDown(ObserverTouch source)
    {
		
	string strObjName = source.TouchCollider.name;
		if (strObjName == "disabled")
					return;
		
        CommonFunctions.PlaySound(auBtnClick);
        if(strObjName == "PauseButton")
        {
               
        }
        else
        {
        // Buttons other than pause switch to the highlighted material on press, and
        // processButtonsUp switches them back.
        source.TouchCollider.GetComponent<Renderer>().material = Resources.Load("mats/CastleDracusteinLight") as Material;
        }
 
    }

    public void processButtonsUp(ObserverTouch source)
    {
        string strObjName = source.TouchCollider.name;
		if (strObjName == "disabled")
			return;
   
	if (strObjName == "speedupleft" || strObjName == "speedupright") {
			// On release the speed buttons slide to y -91 instead of getting their material back.
			iTween.MoveTo (source.TouchCollider.gameObject, iTween.Hash ("y", -91f, "time", 0.1f, "easetype", iTween.EaseType.easeOutQuint));
		} else if (strObjName != "PauseButton") {
			source.TouchCollider.GetComponent<Renderer> ().material = Resources.Load ("mats/CastleDracustein") as Material;
		}


        switch (strObjName)
        {
            case "PauseButton":
                // Pause is ignored once the race has ended, so the pause menu cannot open over the
                // end panels.
                if (carscript.isGameOver == true || carscript.isLevelCleared == true)
                    return;
                isGamePaused = true;
                CommonFunctions.PauseAllSounds(true);
                disabled.SetActiveRecursively(true);
                iTween.MoveTo(pauseMenu, iTween.Hash("y", -91.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                break;

            case "PResume":

                CommonFunctions.PauseAllSounds(false);
                // isGamePaused stays true until this tween completes and iTween calls doResume on
                // the object named scripts.
                iTween.MoveTo(pauseMenu, iTween.Hash("y", -45f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic, "oncomplete", "doResume", "oncompletetarget", GameObject.Find("scripts")));
              
                break;

            case "PRestart":
            case "GOPlayAgain":
            case "LCPlayAgain":
                // Unpauses before reloading through the loading scene, because the static flag
                // would otherwise carry into the next race.
                isGamePaused = false;
                iTween.MoveTo(pauseMenu, iTween.Hash("y", -45f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic, "oncomplete", "doResume", "oncompletetarget", GameObject.Find("scripts")));
                Application.LoadLevel("loading");
                break;

            case "PMainMenu":
            case "GOMainMenu":
            case "LCMainMenu":
            case "GCMainMenu":
                gameplayUI.isToMenu = true;
                iTween.MoveTo(pauseMenu, iTween.Hash("y", -45f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic));
                levelselection.selectedLevel = string.Empty;
                Application.LoadLevel("loading");
                break;

            case "LCNextLevel":
			Debug.Log(levelselection.selectedLevel);
                // level16 shows the game-completed panel instead of advancing. Other levels become
                // level n+1 and return to level selection, whose Start replaces selectedLevel with
                // the stored currentUnlockedLevel when that key exists.
                if (levelselection.selectedLevel == "level16")
                {
                    disabled.SetActiveRecursively(true);
                    levelClearedMenu.SetActiveRecursively(false);

                    iTween.MoveTo(gameCompleted, iTween.Hash("y", -91.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));

                }
                else
                {
                        int intLevel = CommonFunctions.getLevelNumber (levelselection.selectedLevel,5);
                        intLevel++;
                        levelselection.selectedLevel =  "level" + intLevel.ToString ();
                        Application.LoadLevel("levelselection");
                }
                break;

            case "speedupleft":
            case "speedupright":
                // Boosts by speedBooster, then clamps. With max 100, speed 95 and boost 10, the
                // result of 105 is cut back to 100.
                if (carscript.carSpeed <= carscript.carMaxSpeed)
                {
                    carscript.carSpeed += speedBooster;
                }

                if (carscript.carSpeed > carscript.carMaxSpeed)
                {
                    carscript.carSpeed = carscript.carMaxSpeed;
                }
                break;

        }

    }

    void doResume()
    {
        // Target of the resume tween's oncomplete. It lifts the pause and hides the disabled
        // object.
        isGamePaused = false;
        disabled.SetActiveRecursively(false);
    }



    // Update is called once per frame
    void Update()
    {
        // Runs every frame while the flag holds, so the panel slide is reissued each frame.
        if (carscript.isGameOver == true)
        {
            disabled.SetActiveRecursively(true);
            iTween.MoveTo(gameOverMenu, iTween.Hash("y", -91.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        }
        if (carscript.isLevelCleared == true)
        {
            disabled.SetActiveRecursively(true);
            iTween.MoveTo(levelClearedMenu, iTween.Hash("y", -91.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        }

    }
}
