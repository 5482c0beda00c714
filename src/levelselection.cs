/*
 * Drives the level-picker scene, paging through the tiles in levels and labelling the tile on show
 * with target, time and bonus from the game dictionary. Prev and next slide the old tile out and
 * scale the new one in. Start opens on the last unlocked level stored in PlayerPrefs. A tap on an
 * unlocked tile leaves its name in the static selectedLevel and loads car selection.
 * isAnimationPlaying blocks paging until the iTween callback AnimationFinished clears it, and
 * getNextLevel swaps the tile contents after each slide.
 */
using UnityEngine;

public class levelselection : MonoBehaviour
{
    
    public GameObject[] levels;
    /// <summary>
    /// Indices of the tile being brought in and the tile being slid out, passed to getNextLevel as
    /// text.
    /// </summary>
    int prevLevel = 0, currentLevel = 0;

    /// <summary>
    /// Zero-based index of the tile on show, kept between 0 and CommonFunctions.totalLevels-1 by
    /// the paging checks.
    /// </summary>
    public static int levelCount;
    TextMesh levelTarget, levelTime, levelBonusPoints;
    /// <summary>
    /// Name of the chosen level, read by createtrack and gameplayUI during the race. Every touch
    /// release overwrites it with the touched collider's name.
    /// </summary>
    public static string selectedLevel = string.Empty;
    public ObserverCollider[] allColliders;
    GameObject levelLocked, goBtns, goMainBg;
    /// <summary>
    /// True while a tile animation runs. Prev and next are ignored until AnimationFinished clears
    /// it.
    /// </summary>
    bool isAnimationPlaying;

    AudioSource auBtnClick, auSelection;

    public GameObject goLoading;

    void Awake()
    {
		
        // The playercar00locked key marks that player data exists. Without it, the defaults are
        // saved once before Start calls getPlayerData.
        if (!PlayerPrefs.HasKey("playercar00locked"))
        {
            CommonFunctions.savePlayerData();
        }
    }


    void Start()
    {
        prevLevel = currentLevel = 0;
        CommonFunctions.getPlayerData();
        foreach (ObserverCollider iter_coll in allColliders)
        {
            iter_coll.TouchDown += new ObserverColliderTouchEventHandler(processButtonsDown);
            iter_coll.TouchUp += new ObserverColliderTouchEventHandler(processButtonsUp);
        }

        auBtnClick = GameObject.Find("sounds/buttonclick").GetComponent<AudioSource>();
        auSelection = GameObject.Find("sounds/selection").GetComponent<AudioSource>();
        goBtns = GameObject.Find("btns");
        levelLocked = GameObject.Find("lock");
        goMainBg = GameObject.Find("mainbg");

        GameObject.Find("totalpoints").GetComponentInChildren<TextMesh>().text = PlayerPrefs.GetInt("TotalScore").ToString();
        // The layout is chosen by exact screen width, and any width not listed uses the last
        // branch.
        if (Screen.width == 480)
        {
            goMainBg.transform.localScale = new Vector3(2.4f, 1, 1.562125f);
            GameObject.Find("buttonback").transform.position = new Vector3(-7.18f, 4.85f, 8);
            GameObject.Find("buttonnext").transform.position = new Vector3(7.8f, 0, 9);
            GameObject.Find("buttonprev").transform.position = new Vector3(-7.8f, 0, 9);
        }
        else if (Screen.width == 800 || Screen.width == 854)
        {
            goMainBg.transform.localScale = new Vector3(2.5f, 1, 1.562125f);
            GameObject.Find("buttonback").transform.position = new Vector3(-8.2f, 4.85f, 8);
            GameObject.Find("buttonnext").transform.position = new Vector3(8.8f, 0, 9);
            GameObject.Find("buttonprev").transform.position = new Vector3(-8.8f, 0, 9);
        }
        else if (Screen.width == 1024)
        {
            goMainBg.transform.localScale = new Vector3(3, 1, 1.562125f);
            GameObject.Find("buttonback").transform.position = new Vector3(-8.2f, 4.85f, 8);
            GameObject.Find("buttonnext").transform.position = new Vector3(8.8f, 0, 9);
            GameObject.Find("buttonprev").transform.position = new Vector3(-8.8f, 0, 9);
        }
        else if (Screen.width == 1280)
        {
            goMainBg.transform.localScale = new Vector3(3, 1, 1.562125f);
            GameObject.Find("buttonback").transform.position = new Vector3(-7.88f, 4.85f, 8);
            GameObject.Find("buttonnext").transform.position = new Vector3(8.25f, 0, 9);
            GameObject.Find("buttonprev").transform.position = new Vector3(-8.25f, 0, 9);
        }
        else
        {
            goMainBg.transform.localScale = new Vector3(4, 1, 1.75f);
            GameObject.Find("buttonback").transform.position = new Vector3(-7.34f, 4.85f, 8);
            GameObject.Find("buttonnext").transform.position = new Vector3(8.25f, 0, 9);
            GameObject.Find("buttonprev").transform.position = new Vector3(-8.25f, 0, 9);
        }

        // Opens on the stored unlocked level, and levelCount becomes that level's number minus
        // one. On first run level1 is stored and levelCount keeps its current static value.
        if (PlayerPrefs.HasKey("currentUnlockedLevel"))
        {
            levelselection.selectedLevel = PlayerPrefs.GetString("currentUnlockedLevel");
            levelCount = CommonFunctions.getLevelNumber(selectedLevel,5) - 1;
        }
        else
        {
            PlayerPrefs.SetString("currentUnlockedLevel", "level1");
            levelselection.selectedLevel = "level1";
        }
        displayLevelInfo(selectedLevel);

        
        // The callback is sent to the main camera's object, where this component must sit for
        // AnimationFinished to clear isAnimationPlaying.
        iTween.ScaleTo(levels[CommonFunctions.getLevelNumber(selectedLevel,5)-1], iTween.Hash("x", 0.3f, "y", 0.3f, "z", 0.3f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "AnimationFinished", "oncompletetarget", Camera.main.gameObject));
        isAnimationPlaying = true;
        // The lock overlay drops into view only when the entry is exactly yes.
        if (CommonFunctions.getGameDictionaryData(selectedLevel + "_locked") == "yes")
        {
            iTween.MoveTo(levelLocked, iTween.Hash("y", -0.38f, "time", 1.0f, "easetype", iTween.EaseType.easeOutElastic));
        }
    }

    void displayLevelInfo(string levelName)
    {

        levelTarget = GameObject.Find(levelName + "/target").GetComponentInChildren<TextMesh>();
        levelTime = GameObject.Find(levelName + "/time").GetComponentInChildren<TextMesh>();
        levelBonusPoints = GameObject.Find(levelName + "/bonus").GetComponentInChildren<TextMesh>();
        // The stored distance is negated and divided by 10 using integer division, so -5000
        // becomes 5000 / 10 = 500 and is shown as Target: 500m.
        levelTarget.text = "Target: " + (int.Parse(CommonFunctions.getGameDictionaryData(levelName + "_distance")) * -1 / 10).ToString() + "m";
        // Shows the stored time minus one, so 61 is displayed as Time: 60sec.
        levelTime.text = "Time: " + (int.Parse(CommonFunctions.getGameDictionaryData(levelName + "_time")) -1) + "sec";
        levelBonusPoints.text = "Win Points: " + CommonFunctions.getGameDictionaryData(levelName + "_finishlinebonus");
    }




    public void processButtonsDown(ObserverTouch source)
    {
        string strObjName = source.TouchCollider.name;
        CommonFunctions.PlaySound(auBtnClick);
        // Each button kind gets its own punch size. Level tiles and any other collider use a
        // uniform 0.27.
        if (strObjName == "buttonprev" || strObjName == "buttonnext")
        {
            iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x", 0.1f, "y", 0.22f, "z", 0.20f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        }
        else if (strObjName == "buttonback")
        {
            iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x", 0.25f, "y", 0.50f, "z", 0.45f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x", 0.270f, "y", 0.270f, "z", 0.270f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        }
    }

    public void processButtonsUp(ObserverTouch source)
    {
        string strObjName = source.TouchCollider.name;
        // The name of any released collider is stored, so pressing prev, next or back also sets
        // selectedLevel to that button's name.
        selectedLevel = source.TouchCollider.name;

        // Paging back needs no running animation and a tile before this one. The lock overlay is
        // sent up to y 14 before the slide starts.
        if (strObjName == "buttonprev" && !isAnimationPlaying && levelCount > 0)
        {
            iTween.MoveTo(levelLocked, iTween.Hash("y", 14.0f, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo));

            if (levelCount > 0)
            {
                levelCount--;
                currentLevel = levelCount;
                prevLevel = currentLevel + 1;
            }
            // The old tile slides to x 68, and getNextLevel receives current and prev as one
            // comma-joined string. Paging back from index 3 sends 2,3.
            iTween.MoveTo(levels[prevLevel], iTween.Hash("x", 68f, "time", 0.7f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "getNextLevel", "oncompleteparams", currentLevel.ToString() + "," + prevLevel.ToString(), "oncompletetarget", Camera.main.gameObject));
            isAnimationPlaying = true;
        }
        else if (strObjName == "buttonnext" && !isAnimationPlaying && levelCount < CommonFunctions.totalLevels-1)
        {
            iTween.MoveTo(levelLocked, iTween.Hash("y", 14.0f, "time", 0.7f, "easetype", iTween.EaseType.easeOutExpo));

            if (levelCount < CommonFunctions.totalLevels-1)
            {
                levelCount++;
                currentLevel = levelCount;
                prevLevel = currentLevel - 1;
            }
            // Mirror of the prev branch. From index 3 the old tile slides to x -68 and
            // getNextLevel receives 4,3.
            iTween.MoveTo(levels[prevLevel], iTween.Hash("x", -68f, "time", 0.7f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "getNextLevel", "oncompleteparams", currentLevel.ToString() + "," + prevLevel.ToString(), "oncompletetarget", Camera.main.gameObject));
            isAnimationPlaying = true;
        }
        else if (strObjName == "buttonback")
        {
            Destroy(GameObject.Find("bgsound"));
            Application.LoadLevel("mainmenu");
        }
        else if (strObjName.Contains("level") && CommonFunctions.getGameDictionaryData(strObjName + "_locked") == "no")
        {
            // Only tiles whose names contain level and whose _locked entry is exactly no start the
            // game. selectedLevel already holds the tile name from the start of this method.
            goBtns.SetActiveRecursively(false);
            goLoading.SetActiveRecursively(true);
            Application.LoadLevel("carselection");
        }
    }

    void AnimationFinished()
    {
        isAnimationPlaying = false;
    }

    /// <summary>
    /// Completion callback for paging. It parses the current,prev pair, fills the labels from the
    /// new tile's name and scales that tile in. It then resets the old tile to local position (0,
    /// 0, 9) at scale 0.001 so it can be scaled in again later.
    /// </summary>
    void getNextLevel(string vals)
    {
        string[] arrVals = vals.Split(new char[] { ',' });
        int currentLevel = int.Parse(arrVals[0]);
        int prevLevel = int.Parse(arrVals[1]);

        string levelName = levels[currentLevel].name;
        displayLevelInfo(levelName);
        iTween.ScaleTo(levels[currentLevel], iTween.Hash("x", 0.3f, "y", 0.3f, "z", 0.3f, "time", 0.7f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "AnimationFinished", "oncompletetarget", Camera.main.gameObject));
        levels[prevLevel].transform.localPosition = new Vector3(0, 0, 9);
        levels[prevLevel].transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        // The lock overlay comes back only for locked levels, since it was sent to y 14 when
        // paging began.
        if (CommonFunctions.getGameDictionaryData(levelName + "_locked") == "yes")
        {
            iTween.MoveTo(levelLocked, iTween.Hash("y", -0.38f, "time", 1.0f, "easetype", iTween.EaseType.easeOutElastic));
        }
    }
}
