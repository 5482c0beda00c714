/*
 * Runs a car selection screen. Cars slide in and out with iTween, stats for the shown car come
 * from CommonFunctions' game dictionary, and touch callbacks from ObserverCollider drive paging,
 * unlocking and picking a car. Unlocking spends the "TotalScore" PlayerPrefs value. Rewarded
 * videos from Unity Ads or Chartboost add to that score through AddCash. The isDisabled flag keeps
 * the screen blocked while a purchase dialog is open. The isAnimationPlaying flag, set when a
 * slide starts and cleared by the AnimationFinished callback, makes taps on the paging buttons
 * wait until the current slide has finished.
 */
using UnityEngine;

public class carselection : MonoBehaviour
{
	/// <summary>
	/// Set on every touch release to the released collider's name. When a "playercar" collider is
	/// released it holds that car's name, which is then saved under the "selectedCar" preference.
	/// </summary>
	public static string selectedCar;
	/// <summary>
	/// Set by goToGamePlay from levelselection.selectedLevel just before the "loading" scene loads.
	/// </summary>
	public static string selectedEnv;
	public GameObject[] cars;
	/// <summary>
	/// carCount is the index of the car on screen and is kept equal to currentCar. prevCar is the
	/// index of the car that is sliding out.
	/// </summary>
	int prevCar, currentCar, carCount;
	TextMesh handlingValue, speedValue, unlockValue;
	
	public ObserverCollider[] allColliders;
	GameObject carLocked, btnUnlock, goBtns, goMainBg;
	/// <summary>
	/// isAnimationPlaying blocks paging until a slide-in ends. isDisabled is true while the
	/// purchase window or the purchase message is shown.
	/// </summary>
	bool isAnimationPlaying, isDisabled;
	AudioSource auBtnClick, auSelection;
	public GameObject goLoading;
	/// <summary>
	/// Guards AddCash so that one video credits points only once.
	/// </summary>
	bool cashAdded;

	
	void Awake()
	{
		CommonFunctions.showTurnAds();
	}
	
	void OnEnable()
	{
		// Rewarded-video completions from Chartboost credit the reward through
		// didCompleteRewardedVideo.
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	
	void OnDisable()
	{
		// Both subscriptions go, the one from OnEnable and the one from Start.
		ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}
	
	void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
	{
		// Credits the reward amount Chartboost passes in, then caches another video so the next
		// request has one ready.
		AddCash(reward);
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
	}
	
	
	// Use this for initialization
	void Start ()
	{
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
		// OnEnable has already subscribed this handler, so this adds it a second time and each
		// completed video calls didCompleteRewardedVideo twice; AddCash's cashAdded flag lets only
		// the first call credit points, and showVideoAd clears it for the next video.
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		CommonFunctions.getPlayerData();

		// With no saved car, the screen starts at index 0.
		carCount = prevCar = currentCar = 0;
		isDisabled = false;
		GameObject.Find("totalpoints").GetComponentInChildren<TextMesh>().text = PlayerPrefs.GetInt("TotalScore").ToString();
		foreach(ObserverCollider iter_coll in allColliders)
		{
			iter_coll.TouchDown += new ObserverColliderTouchEventHandler(processButtonsDown);
			iter_coll.TouchUp	+= new ObserverColliderTouchEventHandler(processButtonsUp);
		}
		
		auBtnClick	= (GameObject.Find("sounds/buttonclick")). GetComponent(typeof(AudioSource)) as AudioSource;
		auSelection	= (GameObject.Find("sounds/selection")). GetComponent(typeof(AudioSource)) as AudioSource;
		
		
		goBtns	= GameObject.Find("btns");
		
		goMainBg= GameObject.Find("mainbg");
		// The background scale and the back, next and prev button positions are chosen by exact
		// screen width: 480, 800 or 854, 1024, or 1280. Any other width falls to the last branch.
		int deviceWidth = Screen.width;
		if(deviceWidth == 480)
		{
			goMainBg.transform.localScale = new Vector3(2.4f, 1f, 1.562125f);
			GameObject.Find("buttonback").transform.position = new Vector3(-7.18f, 4.85f, 8);
			GameObject.Find("buttonnext").transform.position = new Vector3(7.8f, 0f, 9);
			GameObject.Find("buttonprev").transform.position = new Vector3(-7.8f, 0f, 9);
		}
		else if(deviceWidth == 800 || deviceWidth == 854)
		{
			goMainBg.transform.localScale = new Vector3(2.5f, 1f, 1.562125f);
			GameObject.Find("buttonback").transform.position = new Vector3(-8.20f, 4.85f, 8);
			GameObject.Find("buttonnext").transform.position = new Vector3(8.8f, 0f, 9);
			GameObject.Find("buttonprev").transform.position = new Vector3(-8.8f, 0f, 9);
		}
		else if(deviceWidth == 1024)
		{
			goMainBg.transform.localScale = new Vector3(3f, 1f, 1.562125f);
			GameObject.Find("buttonback").transform.position = new Vector3(-8.2f, 4.85f, 8);
			GameObject.Find("buttonnext").transform.position = new Vector3(8.8f, 0f, 9);
			GameObject.Find("buttonprev").transform.position = new Vector3(-8.8f, 0f, 9);
		}
		else if(deviceWidth == 1280)
		{
			goMainBg.transform.localScale = new Vector3(3f, 1f, 1.562125f);
			GameObject.Find("buttonback").transform.position = new Vector3(-7.88f, 4.85f, 8);
			GameObject.Find("buttonnext").transform.position = new Vector3(8.25f, 0f, 9);
			GameObject.Find("buttonprev").transform.position = new Vector3(-8.25f, 0f, 9);
		}
		else
		{
			goMainBg.transform.localScale = new Vector3(4f, 1f, 1.75f);
			GameObject.Find("buttonback").transform.position = new Vector3(-7.34f, 4.85f, 8);
			GameObject.Find("buttonnext").transform.position = new Vector3(8.25f, 0f, 9);
			GameObject.Find("buttonprev").transform.position = new Vector3(-8.25f, 0f, 9);
		}
		
		
		carLocked	= GameObject.Find("lock");
		btnUnlock	= GameObject.Find("unlock");
		
		// Paging stays blocked until the first car's slide-in calls AnimationFinished.
		isAnimationPlaying = true;
		if(PlayerPrefs.HasKey("selectedCar"))
		{
			string selectedCarName = PlayerPrefs.GetString("selectedCar");
			// Converts the saved car name into an index with getLevelNumber. Every car before that
			// index is parked at x -25 and scaled to 0.3, which is the side that "next" slides
			// cars out to.
			currentCar = CommonFunctions.getLevelNumber(selectedCarName,9);
			carCount = currentCar;
			
			for(int i=0;i<carCount;i++)
			{
				cars[i].transform.localPosition = new Vector3(-25, 0, 9);
				cars[i].transform.localScale 	= new Vector3(0.3f, 0.3f, 1);
			}
			
		}

		handlingValue	= (GameObject.Find(cars[currentCar].name+"/handlingvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		speedValue		= (GameObject.Find(cars[currentCar].name+"/speedvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		unlockValue		= (GameObject.Find(cars[currentCar].name+"/unlockvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		
		handlingValue.text = CommonFunctions.getGameDictionaryData(cars[currentCar].name+"handling");
		// The shown speed is the dictionary value doubled, so a stored "40" displays as "80".
		// int.Parse throws if the stored value is not an integer.
		speedValue.text = (int.Parse(CommonFunctions.getGameDictionaryData(cars[currentCar].name+"speed"))*2).ToString();
		unlockValue.text = CommonFunctions.getGameDictionaryData(cars[currentCar].name+"unlockvalue");
		
		// iTween sends the AnimationFinished, getNextCar and windowCancel callbacks by name to the
		// main camera's GameObject, so they reach this class only when it is attached there.
		iTween.MoveTo(cars[currentCar], iTween.Hash("x",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutBack, "oncomplete","AnimationFinished","oncompletetarget",Camera.main.gameObject));
		iTween.ScaleTo(cars[currentCar], iTween.Hash("x",1,"y",1, "time", 0.5f, "easetype",iTween.EaseType.linear));

	}
	
	public void processButtonsDown(ObserverTouch source)
	{
		
		string btnName = source.TouchCollider.name;
		if(btnName == "btnok" || btnName == "btncancel" || btnName == "messageok" || btnName == "btnFreePoints1")
		{
			// The click sounds here only while a dialog is up; otherwise it sounds below.
			if(isDisabled) CommonFunctions.PlaySound(auBtnClick);
			// Swaps in the lit material while a dialog button is held down. processButtonsUp swaps
			// the plain material back.
			source.TouchCollider.GetComponent<Renderer>().material = Resources.Load("mats/CastleDracusteinLight")as Material;
		}
		// While a dialog is open, no other button reacts to being pressed.
		if(isDisabled)
		{
			return;
		}
		CommonFunctions.PlaySound(auBtnClick);
		if(btnName == "buttonprev" || btnName == "buttonnext")
		{
			iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x",0.1f, "y", 0.22f, "z", 0.2f, "time", 0.1f, "easetype",iTween.EaseType.linear));
		}
		else if(btnName == "buttonback")
		{
			iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x",0.25f, "y", 0.5f, "z", 0.45f, "time", 0.1f, "easetype",iTween.EaseType.linear));
		}
		else if(btnName == "btnok" || btnName == "btncancel" || btnName == "btnFreePoints1")
		{
			
		}
		else
		{
			iTween.PunchScale(source.TouchCollider.gameObject, iTween.Hash("x",0.95f, "y",0.95f, "time", 0.1f, "easetype",iTween.EaseType.linear));
		}
	}
	
	void windowCancel()
	{
		// Runs after a dialog slides away and shows again the car that the unlock branch hid.
		cars[currentCar].SetActiveRecursively(true);
	}
	
	public void processButtonsUp(ObserverTouch source)
	{
		
		
		string btnName = source.TouchCollider.name;
		selectedCar = source.TouchCollider.name;
		// The dialog buttons are handled before the isDisabled check, because they are the only
		// buttons that work while a dialog is open.
		if(btnName == "btnok" || btnName == "btncancel" || btnName == "messageok" ||  btnName == "btnFreePoints1")
		{
			source.TouchCollider.GetComponent<Renderer>().material = Resources.Load("mats/CastleDracustein")as Material;
		}
		if(btnName == "btnok")
		{
			int totalScore = PlayerPrefs.GetInt("TotalScore");
			// Subtracts the car's unlock cost from the stored score. With 5000 points and a cost
			// of 3000, 2000 is saved and shown. The car's "locked" entry becomes "no", and the
			// lock graphics stay hidden.
			totalScore = totalScore-int.Parse(CommonFunctions.getGameDictionaryData(cars[currentCar].name+"unlockvalue"));
			PlayerPrefs.SetInt("TotalScore", totalScore);
			GameObject.Find("totalpoints").GetComponentInChildren<TextMesh>().text = totalScore.ToString();
			CommonFunctions.changeGameDictionary(cars[currentCar].name+"locked", "no");
			isDisabled = false;
			iTween.MoveTo(GameObject.Find("purchasewindow"), iTween.Hash("y",11, "time", 0.5f, "eastype",iTween.EaseType.linear, "oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));
		}
		else if(btnName == "btncancel")
		{
			isDisabled = false;
			iTween.MoveTo(GameObject.Find("purchasewindow"), iTween.Hash("y",11, "time", 0.5f, "eastype",iTween.EaseType.linear, "oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));
			// On cancel, the lock icon and the unlock button move back to y 0 and -2.8, their
			// shown positions.
			iTween.MoveTo(carLocked, iTween.Hash("y",0, "time", 0.7f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-2.8f, "time", 0.7f, "easetype",iTween.EaseType.linear));
		}		
		else if(btnName == "messageok")
		{
			isDisabled = false;
			iTween.MoveTo(GameObject.Find("purchasemessage"), iTween.Hash("y",11, "time", 0.5f, "eastype",iTween.EaseType.linear, "oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));
			iTween.MoveTo(carLocked, iTween.Hash("y",0, "time", 0.7f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-2.8f, "time", 0.7f, "easetype",iTween.EaseType.linear));
		}
		else if(btnName == "btnFreePoints1")
		{
			// btnFreePoints1 is checked before the isDisabled gate, so it can play a video while a
			// dialog is up. btnFreePoints2 below works only with no dialog open.
			showVideoAd();
		}

		// A dialog closed in this same release has already cleared isDisabled, so that release
		// also falls through to the checks below.
		if(isDisabled)
		{
			return;
		}
		if(btnName == "buttonback")
		{
			Destroy(GameObject.Find("mobclix"));
			Application.LoadLevel("levelselection");
		}
		else if(btnName == "buttonprev" && isAnimationPlaying == false && carCount>0)
		{
			
			iTween.MoveTo(carLocked, iTween.Hash("y",8, "time", 0.3f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-15, "time", 0.3f, "easetype",iTween.EaseType.linear));
			if(carCount>0)
			{
				carCount--;
				currentCar = carCount;
				prevCar = currentCar+1;
			}
			// oncompleteparams hands the new index to getNextCar, which starts the incoming car's
			// slide only after the outgoing car has left.
			iTween.MoveTo(cars[prevCar], iTween.Hash("x",25, "time", 0.5f, "easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar", "oncompleteparams", currentCar ,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo(cars[prevCar], iTween.Hash("x",0.3f,"y",0.3f, "time", 0.5f, "easetype",iTween.EaseType.linear));
			isAnimationPlaying = true;
			
			
			
		}
		else if(btnName == "buttonnext" && isAnimationPlaying == false && carCount<CommonFunctions.totalPlayerCars-1)
		{
			
			iTween.MoveTo(carLocked, iTween.Hash("y",8, "time", 0.3f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-15, "time", 0.3f, "easetype",iTween.EaseType.linear));
			if(carCount<CommonFunctions.totalPlayerCars-1)
			{
				carCount++;
				currentCar = carCount;
				prevCar = currentCar-1;
			}
			iTween.MoveTo(cars[prevCar], iTween.Hash("x",-25, "time", 0.5f, "easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar", "oncompleteparams", currentCar ,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo(cars[prevCar], iTween.Hash("x",0.3f,"y",0.3f, "time", 0.5f, "easetype",iTween.EaseType.linear));
			isAnimationPlaying = true;
			
			
		}
		else if(btnName == "unlock")
		{
			// Opens a dialog: input is blocked and the current car is deactivated until
			// windowCancel restores it.
			isDisabled = true;
			cars[currentCar].SetActiveRecursively(false);
			// If the score is below the unlock cost, only the "not enough points" message is
			// shown. Otherwise the purchase window is filled in; for example, 5000 total and a
			// 3000 cost show "Points after unlock: 2000".
			if(PlayerPrefs.GetInt("TotalScore")<int.Parse((CommonFunctions.getGameDictionaryData(cars[currentCar].name+"unlockvalue"))))
			{
				iTween.MoveTo(GameObject.Find("purchasemessage"), iTween.Hash("y",0, "time", 0.5f, "eastype",iTween.EaseType.easeOutBack));							
			}
			else
			{
				GameObject.Find("purchasewindow/TotalPoints").GetComponentInChildren<TextMesh>().text = "Total Points: " + PlayerPrefs.GetInt("TotalScore").ToString();
				GameObject.Find("purchasewindow/unlockvalue").GetComponentInChildren<TextMesh>().text = "Unlock Points: " + CommonFunctions.getGameDictionaryData(cars[currentCar].name+"unlockvalue");
				GameObject.Find("purchasewindow/pointsafterunlock").GetComponentInChildren<TextMesh>().text = "Points after unlock: " + (PlayerPrefs.GetInt("TotalScore")-(int.Parse(CommonFunctions.getGameDictionaryData(cars[currentCar].name+"unlockvalue"))));
				
				iTween.MoveTo(GameObject.Find("purchasewindow"), iTween.Hash("y",0, "time", 0.5f, "eastype",iTween.EaseType.easeOutBack));
			} 
			// The lock and unlock button move off screen while either dialog is up.
			iTween.MoveTo(carLocked, iTween.Hash("y",8, "time", 0.3f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-15, "time", 0.3f, "easetype",iTween.EaseType.linear));
		}
		else if(btnName.Contains("playercar"))
		{
			// Only cars whose "locked" entry is exactly "no" can be chosen. The buttons are
			// hidden, the loading object is shown, and the name is saved before the scene changes.
			if(CommonFunctions.getGameDictionaryData(btnName+"locked") == "no")
			{
				goBtns.SetActiveRecursively(false);
				goLoading.SetActiveRecursively(true);
				PlayerPrefs.SetString("selectedCar", carselection.selectedCar);
				
				
				goToGamePlay();
			}
		}
		else if(btnName == "btnFreePoints2")
		{
			showVideoAd();
		}
		
	}

	
	void showVideoAd()
	{
		// Cleared before every show so that the reward from this video can credit points once.
		cashAdded = false;
		// Unity Ads is tried first. A finished view adds 1000 points, while a skipped or failed
		// view adds nothing.
		if(UnityEngine.Advertisements.Advertisement.IsReady())
		{
			
			var options = new UnityEngine.Advertisements.ShowOptions();
			options.resultCallback = (result) =>
			{
				if(result == UnityEngine.Advertisements.ShowResult.Finished)
				{
					
					this.AddCash(1000);
					return;
				}
				if(result == UnityEngine.Advertisements.ShowResult.Skipped)
				{
					
					return;
				}
				if(result == UnityEngine.Advertisements.ShowResult.Failed)
				{
					return;
				}
			};
			
			UnityEngine.Advertisements.Advertisement.Show(null, options);
		}
		else
		{
			
			// Without a ready Unity ad, a cached Chartboost video is shown and credited through
			// didCompleteRewardedVideo. If none is cached, one is only requested, so a later tap
			// can show it.
			if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default)) 
			{
				ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
			}
			else
			{
				ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
			}
		}
		
	}

	
	void Update ()
	{
		
	}
	
	void AnimationFinished()
	{
		// Reached when a car's slide-in completes, whether from Start or from getNextCar, and lets
		// paging run again.
		isAnimationPlaying = false;
	}
	
	/// <summary>
	/// Slides the chosen car to x 0 at full scale and rebinds the three stat text meshes to that
	/// car's children. The lock icon and unlock button come back only when the car's "locked" entry
	/// is "yes".
	/// </summary>
	void getNextCar(int carNumber)
	{
		string carName = cars[carNumber].name;
		iTween.MoveTo(cars[carNumber], iTween.Hash("x",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutBack, "oncomplete", "AnimationFinished","oncompletetarget",Camera.main.gameObject));
		iTween.ScaleTo(cars[carNumber], iTween.Hash("x",1,"y",1, "time", 0.5f, "easetype",iTween.EaseType.linear));
		
		handlingValue	= (GameObject.Find(carName+"/handlingvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		speedValue		= (GameObject.Find(carName+"/speedvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		unlockValue		= (GameObject.Find(cars[currentCar].name+"/unlockvalue")).GetComponentInChildren(typeof(TextMesh)) as TextMesh;
		if(CommonFunctions.getGameDictionaryData(carName+"locked") == "yes")
		{
			iTween.MoveTo(carLocked, iTween.Hash("y",0, "time", 0.7f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-2.8f, "time", 0.7f, "easetype",iTween.EaseType.linear));
		}

		
		handlingValue.text = CommonFunctions.getGameDictionaryData(carName+"handling");
		speedValue.text = (int.Parse(CommonFunctions.getGameDictionaryData(cars[currentCar].name+"speed"))*2).ToString();
		unlockValue.text = CommonFunctions.getGameDictionaryData(carName+"unlockvalue");
		
	}
	
	/// <summary>
	/// Mirrors the buttonprev and buttonnext logic with IMGUI buttons along the bottom corners, but
	/// slides the outgoing car to x 10 or x -30 and moves the lock graphics to other positions.
	/// </summary>
	void zOnGUI()
	{
		if (GUI.Button(new Rect(10, Screen.height-50, 100, 50), "<<") && isAnimationPlaying == false && carCount>0)
		{
		
			iTween.MoveTo(carLocked, iTween.Hash("y",4, "time", 1.0f, "easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-7, "time", 1.0f, "easetype",iTween.EaseType.easeOutElastic));
			if(carCount>0)
			{
				carCount--;
				currentCar = carCount;
				prevCar = currentCar+1;
			}
			iTween.MoveTo(cars[prevCar], iTween.Hash("x",10, "time", 0.5f, "easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar", "oncompleteparams", currentCar ,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo(cars[prevCar], iTween.Hash("x",0.3f,"y",0.3f, "time", 0.5f, "easetype",iTween.EaseType.linear));
			isAnimationPlaying = true;
			
			
			
		}
		if (GUI.Button(new Rect(Screen.width-100, Screen.height-50, 100, 50), ">>") && isAnimationPlaying == false && carCount < CommonFunctions.totalPlayerCars-1)
		{
		
			iTween.MoveTo(carLocked, iTween.Hash("y",4, "time", 0.7f, "easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(btnUnlock, iTween.Hash("y",-7, "time", 0.7f, "easetype",iTween.EaseType.easeOutElastic));
			if(carCount<CommonFunctions.totalPlayerCars-1)
			{
				carCount++;
				currentCar = carCount;
				prevCar = currentCar-1;
			}
			
			iTween.MoveTo(cars[prevCar], iTween.Hash("x",-30, "time", 0.5f, "easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar", "oncompleteparams", currentCar ,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo(cars[prevCar], iTween.Hash("x",0.3f,"y",0.3f, "time", 0.5f, "easetype",iTween.EaseType.linear));
			isAnimationPlaying = true;
			
			
		}
	}
	
	void goToGamePlay()
	{
		// Maps the level name to an environment: city, jungle, bridge, snow or dry. A level name
		// outside these lists leaves selectedEnv at whatever value it already held.
		if(levelselection.selectedLevel == "level1" || levelselection.selectedLevel == "level8" || levelselection.selectedLevel == "level12")
		{
			selectedEnv	= "city";
		}
		else if(levelselection.selectedLevel == "level2" || levelselection.selectedLevel == "level5" || levelselection.selectedLevel == "level10" || levelselection.selectedLevel == "level15")
		{
			selectedEnv	= "jungle";
		}
		else if(levelselection.selectedLevel == "level3" || levelselection.selectedLevel == "level7" || levelselection.selectedLevel == "level14")
		{
			selectedEnv	= "bridge";
		}
		else if(levelselection.selectedLevel == "level4" || levelselection.selectedLevel == "level9" || levelselection.selectedLevel == "level13")
		{
			selectedEnv	= "snow";
		}
		else if(levelselection.selectedLevel == "level6" || levelselection.selectedLevel == "level11" || levelselection.selectedLevel == "level16")
		{
			selectedEnv	= "dry";
		}
		Application.LoadLevel("loading");
	}
	
	public void AddCash(int rewAmount)
	{
		// cashAdded is cleared by showVideoAd, so each video credits points once, even when its
		// reward arrives twice.
		if(!cashAdded)
		{
			cashAdded = true;
		
		// The listener volume is set from the stored "sound" integer, so 0 mutes it and 1 gives
		// full volume.
		AudioListener.volume = PlayerPrefs.GetInt("sound");	

		// When cashAdded is already true, none of this runs. Otherwise the amount is added to the
		// stored score and the on-screen total is refreshed.
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore")+rewAmount);
		GameObject.Find("totalpoints").GetComponentInChildren<TextMesh>().text = PlayerPrefs.GetInt("TotalScore").ToString();

	}
	}


	
}
