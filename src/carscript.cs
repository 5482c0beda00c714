/*
 * Runs one race level. Awake reads the level's time and distance and the chosen car's handling and
 * top speed from the game dictionary, then places the finish line. Start resets state, finds the
 * HUD and sounds, and begins a countdown coroutine whose camera tween calls startGame. Until
 * startGame clears isCountDown, Update, FixedUpdate and OnGUI return at once. After that, Update
 * raises speed and steers from device tilt, FixedUpdate moves the car, OnGUI refreshes the HUD and
 * runs the clock, and trigger contacts handle crashes, pickups and the finish. The public static
 * flags and carSpeed outlive the scene, so Start resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class carscript : MonoBehaviour
{
 private float translation;
 private float  carTurnAngle;
 private float turnAngle;
 public static float carMaxSpeed;
 public static float carSpeed=0;
 private Transform carTransform;
 private float biasFraction;
 private float roadBoundary;
 private Vector3 accel1 = Vector3.zero;
    private Vector3 oldAccel1 = Vector3.zero;
    private Vector3 accel2 = Vector3.zero;
    private Vector3 oldAccel2 = Vector3.zero;
    
    private bool isCountDown = true;
    private GameObject goSnow;
 private float speedBooster;
 //Blinking car variables
 private bool isBlinking = false;
 private float BlinkingStartTime = 0.0f;
 private float BlinkingEndTime = 2.0f;
 private float flickerReset = 0.0f;
 private Renderer[] carRenderers;
 private int carLifes=0;
 public static bool isGameOver = false;
 public static bool isLevelCleared = false;
 private bool isCameraShaking = false;
 private float LevelTime = 0;
 private float LevelDistance = 0;
 public static bool isLevelUnlocked = false;
 
 private int collectedPoints = 0;
 private TextMesh textTime;
 private TextMesh textSpeed;
 private TextMesh textPoints;
 private TextMesh textCountDown;
 private float countDown;
 private AudioSource auCarRun;
 private AudioSource auCollect;
 private AudioSource auCountDown;
 private AudioSource auBtnClick;
 private AudioSource auVroom;
 private AudioSource auBG;
 private AudioSource auCarCrash;
 private AudioSource auAirPlane;
 private AudioSource auLevelCleared;
 private AudioSource auGameOver;
 private AudioSource auTimeOut;
 private AudioSource auThree;
 private AudioSource auTwo;
 private AudioSource auOne;
 private AudioSource auGo;
 private GameObject finishLine;
 void Awake()
 {
  // Keys are built by adding a suffix to the selected level or car name, and float.Parse throws if
  // an entry is missing or not numeric.
  LevelTime = float.Parse(CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_time"));
  LevelDistance = float.Parse(CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_distance"));
  // The handling value times 20 is the largest yaw in degrees at full tilt, so a handling of 1.5
  // gives 30 degrees.
  carTurnAngle = float.Parse(CommonFunctions.getGameDictionaryData(carselection.selectedCar+"handling"))*20;
  carMaxSpeed = float.Parse(CommonFunctions.getGameDictionaryData(carselection.selectedCar+"speed"));
  finishLine = Instantiate(Resources.Load("prefabs/finishline"),new Vector3(0,0.5f,LevelDistance),Quaternion.identity) as GameObject;
  finishLine.name = "finishline";
     // The finish line is widened to match each road, and any other environment keeps the prefab's
     // own scale.
     switch (carselection.selectedEnv)
  {
   case "bridge":
    finishLine.transform.localScale = new Vector3(12.25f,0.1f,6f);
   break;
   case "dry":
    finishLine.transform.localScale = new Vector3(11f,0.1f,6f);
   break;
   case "snow":
    finishLine.transform.localScale = new Vector3(16.3f,0.1f,6f);
   break;
  }
 }
 // Use this for initialization
 void Start ()
 {
  // Play is driven by tilt with few touches, so the screen is kept from sleeping.
  Screen.sleepTimeout = SleepTimeout.NeverSleep;
  isCountDown = true;
  countDown = 3.0f;
  isGameOver = false;
  isCameraShaking = false;
  isLevelCleared = false;
  gameplayUI.isGamePaused = false;
  // speedBooster is added to carSpeed once per Update frame until the car reaches top speed.
  speedBooster = float.Parse(CommonFunctions.getGameDictionaryData(carselection.selectedCar+"speedbuster"));
        textCountDown = GameObject.Find("countdown").GetComponent<TextMesh>();
        textTime = GameObject.Find("gameplayUI/disp/time").GetComponent<TextMesh>();
        textSpeed = GameObject.Find("gameplayUI/disp/speed").GetComponent<TextMesh>();
        textPoints = GameObject.Find("gameplayUI/disp/points").GetComponent<TextMesh>();
        
        auCarRun = GameObject.Find("scenesounds/snd_carrun").GetComponent<AudioSource>();
        auCollect = GameObject.Find("scenesounds/snd_collect").GetComponent<AudioSource>();
        auBtnClick = GameObject.Find("scenesounds/snd_btnclick").GetComponent<AudioSource>();
  // Integer Random.Range leaves out its upper bound, so this picks one of snd_bg1 to snd_bg4.
  auBG = GameObject.Find("scenesounds/snd_bg"+Random.Range(1,5).ToString()).GetComponent<AudioSource>();
        auCarCrash = GameObject.Find("scenesounds/snd_carcrash").GetComponent<AudioSource>();
        auLevelCleared = GameObject.Find("scenesounds/snd_levelcleared").GetComponent<AudioSource>();
        auVroom = GameObject.Find("scenesounds/snd_vroom").GetComponent<AudioSource>();
        auGameOver = GameObject.Find("scenesounds/snd_gameover").GetComponent<AudioSource>();
        auTimeOut = GameObject.Find("scenesounds/snd_timeout").GetComponent<AudioSource>();
        auThree = GameObject.Find("scenesounds/snd_three").GetComponent<AudioSource>();
        auTwo = GameObject.Find("scenesounds/snd_two").GetComponent<AudioSource>();
        auOne = GameObject.Find("scenesounds/snd_one").GetComponent<AudioSource>();
        auGo = GameObject.Find("scenesounds/snd_go").GetComponent<AudioSource>();
        
  // roadBoundary is the largest absolute x the car may reach. An environment not listed here
  // leaves it at 0.
  switch (carselection.selectedEnv)
  {
   case "bridge":
    roadBoundary = 3.5f;
   break;
   case "city":
    roadBoundary = 7.6f;
   break;
   case "dry":
    roadBoundary = 4.5f;
   break;
   case "snow":
    roadBoundary = 5.6f;
   break;
   case "jungle":
    roadBoundary = 6.5f;
   break;
  }
  // The car starts at 20, the same value a crash drops it back to.
  carSpeed = 20;
  carTransform = gameObject.transform;
  // goSnow is the weather object that FixedUpdate moves with the car. It is found only for the two
  // environments that FixedUpdate checks.
  if(carselection.selectedEnv == "snow")
  {
   goSnow = GameObject.Find("Snow");
  }
  else if(carselection.selectedEnv == "jungle")
  {
   goSnow = GameObject.Find("Rain");
  }
  // The renderers are gathered once, so blinking can switch every part of the car.
  carRenderers = gameObject.GetComponentsInChildren<Renderer>();
  
  // One time pickup is placed at three quarters of the level distance, at a random x between -4.5
  // and 4.5.
  Instantiate(Resources.Load("prefabs/collectibles/collectibles_timepower"),new Vector3(Random.Range(-4.5f,4.5f),0,LevelDistance*0.75f),Quaternion.identity);
  StartCoroutine("startCountDown");
  CommonFunctions.PlaySound(auCarRun);
 }
 /// <summary>
 /// Shows "Get Ready" for 1 s, then 3, 2 and 1 for 1 s each, then "GO" for 0.3 s, so play starts
 /// about 4.3 s in plus the 1 s camera tween.
 /// </summary>
 IEnumerator startCountDown()
 {
  GameObject objCountDown = GameObject.Find("countdown");
  // The punch loops until the countdown object is destroyed below.
  iTween.PunchScale(objCountDown,iTween.Hash("x",0.95f,"y",0.95f,"z",0.95f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
  textCountDown.text = "Get Ready";
  objCountDown.GetComponent<Renderer>().material.color = Color.yellow;
  yield return new WaitForSeconds(1f);
  
  CommonFunctions.PlaySound(auThree);
  textCountDown.text = "3";
  objCountDown.GetComponent<Renderer>().material.color = Color.red;
  yield return new WaitForSeconds(1f);
  
  CommonFunctions.PlaySound(auTwo);
  textCountDown.text = "2";
  yield return new WaitForSeconds(1f);
  
  CommonFunctions.PlaySound(auOne);
  textCountDown.text = "1";
  yield return new WaitForSeconds(1f);
   
  CommonFunctions.PlaySound(auGo);
  textCountDown.text = "GO";
  objCountDown.GetComponent<Renderer>().material.color = Color.green;
  yield return new WaitForSeconds(0.3f);
  
  CommonFunctions.PlaySound(auVroom);
  Destroy(objCountDown);
  iTween.MoveTo(Camera.main.gameObject,iTween.Hash("z",194,"time",1f,"easetype",iTween.EaseType.easeInQuint));
  // iTween calls startGame by name on this object when the rotation ends, so renaming that method
  // breaks the handoff to play.
  iTween.RotateTo(Camera.main.gameObject,iTween.Hash("x",10f,"time",1f,"easetype",iTween.EaseType.easeInQuint,"oncomplete","startGame","oncompletetarget",gameObject));
 }
 /// <summary>
 /// The follow camera is switched on only after the intro tween, so the two do not fight over the
 /// camera. Clearing isCountDown unblocks Update, FixedUpdate and OnGUI.
 /// </summary>
 void startGame()
 {
  Camera.main.GetComponent<Smoothfollow>().enabled = true;
  isCountDown = false;
  CommonFunctions.PlaySound(auBG);
  GameObject.Find("gameplayUI/PauseButton1").SetActiveRecursively(true); 
 }
 void setLevelDefaults(string level)
 {
  
 }
 // Update is called once per frame
 void Update ()
 {
  if(isGameOver || isLevelCleared || gameplayUI.isGamePaused || isCountDown)
  {
   return;
  }
  if(isCameraShaking)
  {
   CameraShake(Camera.main.gameObject);
  }
  // Speed rises by speedBooster each frame and is clamped at the top speed. With a top speed of 60
  // and a step of 0.5, going from 20 to 60 takes 80 frames.
  if(carSpeed <= carMaxSpeed)
  {
   carSpeed += speedBooster;
   if(carSpeed >= carMaxSpeed)
   {
    carSpeed = carMaxSpeed; 
   }
  }
  // Past the road edge, steering is cut to 10 degrees.
  if(carTransform.position.x>roadBoundary || carTransform.position.x<-roadBoundary)
  {
   turnAngle = 10;
  }
  else
  {
   turnAngle = carTurnAngle; 
  }
  // Yaw is the normalized tilt x (-1 to 1) times turnAngle, so a tilt x of 0.5 with a 30-degree
  // turnAngle gives 15 degrees.
  carTransform.eulerAngles = new Vector3(0.0f, Input.acceleration.normalized.x * turnAngle, 0.0f);
  accel1 = Vector3.Lerp(oldAccel1,Input.acceleration * -70,biasFraction);
  oldAccel1 = accel1;
  
  // x is clamped after steering, so the car slides along the edge instead of leaving the road.
  if(carTransform.position.x>roadBoundary)
  {
   carTransform.position = new Vector3(roadBoundary,carTransform.position.y,carTransform.position.z);
  }
  if(carTransform.position.x<-roadBoundary)
  {
   carTransform.position = new Vector3(-roadBoundary,carTransform.position.y,carTransform.position.z); 
  }
  //Handling tilt position of car
  if(((Input.acceleration.normalized.x*100>=60)) || ((Input.acceleration.normalized.x*100>0 && Input.acceleration.normalized.x*100<5)))
  {
   // These two checks set the yaw back to straight in a dead zone and at extreme tilt. Only a tilt
   // magnitude from 0.05 up to 0.6 steers: x = 0.03 gives 3, which falls inside (0, 5), so the car
   // goes straight, and x = 0.7 gives 70 ≥ 60, which also goes straight.
   carTransform.eulerAngles = new Vector3(0,0,0);
  }
  if(((Input.acceleration.normalized.x*100<=-60) ) || ((Input.acceleration.normalized.x*100<0 && Input.acceleration.normalized.x*100>-5)))
  {
   carTransform.eulerAngles = new Vector3(0,0,0);
  }
  if(Input.GetKey(KeyCode.LeftArrow))
  {
   // The arrow keys set x directly: Left sets x to 4 and Right sets it to -4.
   carTransform.position = new Vector3(4,carTransform.position.y,carTransform.position.z);
  }
  if(Input.GetKey(KeyCode.RightArrow))
  {
   carTransform.position = new Vector3(-4,carTransform.position.y,carTransform.position.z);
  }
  
  //Flicking car off and on
  if(isBlinking){
   // The renderers are hidden while flickerReset mod 0.5 is below 0.125. So t = 0.1 gives
   // floor(-0.025) = -1 and the car is hidden, while t = 0.3 gives floor(0.175) = 0 and it is
   // shown, for a cycle of 0.125 s off and 0.375 s on.
   flickerReset = flickerReset + Time.deltaTime;
      foreach (Renderer carRenderer in carRenderers){
   carRenderer.enabled = Mathf.Floor(flickerReset % 0.5f - 0.125f) < 0? false : true;
      }
      BlinkingStartTime += Time.deltaTime;
  }
  // After BlinkingEndTime seconds of blinking, the car is shown again and crash immunity ends,
  // because OnTriggerEnter ignores car hits while isBlinking is set.
  if(BlinkingStartTime>=BlinkingEndTime){
   flickerReset = 0.0f;
      BlinkingStartTime = 0.0f;
      isBlinking = false;
      StopBlinking();
  }
 }
 private void StopBlinking(){
     foreach (Renderer carRenderer in carRenderers){
  carRenderer.enabled = true;
     }       
 }
 void StartCameraShaking()
 {
  isCameraShaking = true;
  // Invoke calls StopCameraShaking by name after 1 second.
  Invoke("StopCameraShaking",1);
 }
 void StopCameraShaking()
 {
  isCameraShaking = false;
 }
 void CameraShake(GameObject objCam)
 {
  Vector3 camPos = objCam.transform.position;
  // The camera's x is replaced with a random value each frame rather than offset from where it is.
  camPos.x = Random.Range(-0.2f,0.2f);
  objCam.transform.position = camPos;
 }
 
 void FixedUpdate()
 {
  // Unlike Update, this does not stop on isLevelCleared, so the car keeps rolling past the finish.
  if(isGameOver || gameplayUI.isGamePaused || isCountDown)
  {
   return;
  }
  // Inside FixedUpdate, deltaTime is the fixed step, so at a speed of 40 with a 0.02 s step the
  // car moves 0.8 units per step.
  translation = Time.deltaTime * carSpeed;
  carTransform.Translate(0, 0, -translation);
  //to move snow
  if(carselection.selectedEnv == "snow" || carselection.selectedEnv == "jungle")
  {
      // The weather object moves the same distance, so it stays around the car.
      goSnow.transform.Translate(0, 0, -translation);
  }
 }
 void OnGUI()
 {
  if(isGameOver || isLevelCleared || gameplayUI.isGamePaused || isCountDown)
  {
   return;
  }
  // The clock shows whole seconds: a LevelTime of 75.4 takes the first branch and shows 75.
  if(LevelTime>60)
  {
   textTime.text = Mathf.Floor(LevelTime-(Mathf.Floor(LevelTime/120)*120)).ToString();
  }
  else
  {
   textTime.text = Mathf.Floor(LevelTime-(Mathf.Floor(LevelTime/60)*60)).ToString(); 
  }
  // The speed shown is carSpeed doubled and floored, so 27.6 shows as 55.
  textSpeed.text = Mathf.Floor(carSpeed*2).ToString();
  textPoints.text = collectedPoints.ToString();
  // The clock runs at half real speed, so a level time of 60 lasts 120 real seconds; a time pickup
  // of +5 adds 10 real seconds. OnGUI runs for several events a frame, so only the repaint counts.
  if(Event.current.type == EventType.Repaint) LevelTime-=Time.deltaTime/2;
  // Between 1 and 11 seconds left, the clock turns red and pulses, and each pulse that finishes
  // plays the timeout sound.
  if(LevelTime<11 && LevelTime>1)
  {
   textTime.GetComponent<Renderer>().material.color = Color.red;
   iTween.PunchScale(GameObject.Find("gameplayUI/disp/time"),iTween.Hash("x",1.5f,"y",1.5f,"z",1.5f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","playtimeout","oncompletetarget",gameObject));
  }
  if(LevelTime<=0 && !isLevelCleared)
  {
   if(isGameOver || isLevelCleared)
   {
    return;
   }
   CommonFunctions.showVideoAd();
   // The collider is turned off, so neither the finish line nor a pickup can register after the
   // time runs out.
   gameObject.GetComponent<Collider>().enabled = false;
   isGameOver = true;
   CommonFunctions.PlaySound(auGameOver);
  }
 }
 void playtimeout()
 {
  CommonFunctions.PlaySound(auTimeOut);
 }
 void addPoints(string points)
 {
  // int.Parse throws if points is not a whole number.
  collectedPoints += int.Parse(points);
 }
 void OnTriggerEnter(Collider collision)
 {
  Transform collidedObj=collision.gameObject.transform;
  string collidedObjTag = collision.gameObject.tag;
  // Contains matches any tag holding "carontrack". The blink after a crash is the window in which
  // further hits are ignored.
  if(collidedObjTag.Contains("carontrack") && !isBlinking)
  {
   float RotateDegree = 0.0f;
   CommonFunctions.PlaySound(auCarCrash);
   // The other car is turned to 160 or 200 degrees and then pushed 20 units along its new heading.
   // Any other carontrack tag keeps 0 degrees.
   if(collidedObjTag == "carontrack_left")
   {
    RotateDegree = 160;
   }
   else if(collidedObjTag == "carontrack_right")
   {
    RotateDegree = 200;
   }
   StartCameraShaking();
   carSpeed = 20;
   // One of four explosion prefabs (0 to 3) appears 2 units above the car and 4 units short of the
   // other car's z.
   Instantiate(Resources.Load("prefabs/explosions/carcollision"+Random.Range(0,4)),new Vector3(collidedObj.position.x,transform.position.y+2,collidedObj.position.z-4),Quaternion.identity);
   collidedObj.eulerAngles = new Vector3(0,RotateDegree,0);
   collidedObj.Translate(0,0,20);
   isBlinking = true;
  }
  else if(collidedObjTag.Contains("collect"))
  {
   // If the tag contains "collect" but matches none of the three names, points stays empty and
   // int.Parse below throws.
   string points = string.Empty;
   CommonFunctions.PlaySound(auCollect);
   if(collidedObjTag == "collect_100")
   {
    points = CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_collectible1points");
   }
   else if(collidedObjTag == "collect_200")
   {
    points = CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_collectible2points");
   }
   else if(collidedObjTag == "collect_500")
   {
    points = CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_collectible3points");
   }
   // The pickup is tweened up and away over 0.2 s rather than destroyed.
   iTween.MoveTo(collision.gameObject,iTween.Hash("x",0,"y",20,"z",collidedObj.position.z-20,"time",0.2f,"easetype",iTween.EaseType.linear));
   collectedPoints += int.Parse(points);
   iTween.PunchScale(GameObject.Find("gameplayUI/disp/points"),iTween.Hash("x",1.5f,"y",1.5f,"z",1.5f,"time",1f,"easetype",iTween.EaseType.linear));
  }
  else if(collidedObjTag == "timepower")
  {
   CommonFunctions.PlaySound(auCollect);
   LevelTime = LevelTime+5;
   iTween.MoveTo(collision.gameObject,iTween.Hash("x",0,"y",20,"z",collidedObj.position.z-20,"time",0.2f,"easetype",iTween.EaseType.linear));
  }
  else if(collidedObjTag == "finishline")
  {
   // The player's collider is still on at this point, so this guard stops a second finish contact
   // or a timed-out race from clearing the level.
   if(isGameOver || isLevelCleared)
   {
    return;
   }
   CommonFunctions.showVideoAd();
   isLevelCleared = true;
   CommonFunctions.PlaySound(auLevelCleared);
   // Below the last level, the next level is unlocked and saved as current, so finishing level3
   // stores "level4". Otherwise level16 is set.
   if(CommonFunctions.getLevelNumber(levelselection.selectedLevel, 5)<CommonFunctions.totalLevels)
   {
    PlayerPrefs.SetString("currentUnlockedLevel","level"+(CommonFunctions.getLevelNumber(levelselection.selectedLevel, 5)+1));
                CommonFunctions.changeGameDictionary("level"+(CommonFunctions.getLevelNumber(levelselection.selectedLevel, 5)+1)+"_locked","no");
   }
   else
   {
    PlayerPrefs.SetString("currentUnlockedLevel","level16");
    CommonFunctions.changeGameDictionary("level16_locked","no");
   }
   // The saved total adds the collected points and the level's finish bonus, while the level score
   // shown below leaves out the bonus. GetInt returns 0 when no total has been saved yet.
   PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+collectedPoints+int.Parse(CommonFunctions.getGameDictionaryData(levelselection.selectedLevel+"_finishlinebonus")));
   GameObject.Find("levelcleared/levelscore").GetComponent<TextMesh>().text = "Level Score: "+collectedPoints;
   GameObject.Find("levelcleared/totalscore").GetComponent<TextMesh>().text = "Total Score: "+PlayerPrefs.GetInt("TotalScore");
   Camera.main.GetComponent<Smoothfollow>().enabled = false;
         gameObject.GetComponent<Collider>().enabled = false;
   // The leaderboard is reported only on Android.
   if(Application.platform==RuntimePlatform.Android)
   {
    CommonFunctions.ReportLeaderboardWithGlobalID(PlayerPrefs.GetInt("TotalScore"));
   }
  }
 }
}
