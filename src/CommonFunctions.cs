/*
 * Holds the game's shared static state and helpers: a string dictionary of per-level and per-car
 * tuning values and lock flags, lane x positions for each environment, and wrappers for sound,
 * network checks, ads and game services. The dictionary starts from literal defaults each launch.
 * getPlayerData overwrites the lock flags from PlayerPrefs, changeGameDictionary updates one key
 * in both the dictionary and PlayerPrefs, and savePlayerData writes the lock flags back. Ads and
 * game services are set up by initAds, on iPhone only, which creates the AdMob banner and
 * interstitial, authenticates the local user and starts Unity Ads; showBannerAds, hideBannerAds
 * and showTurnAds rely on those objects already existing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using ChartboostSDK;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Derives from MonoBehaviour, yet every member other than the empty Start is static, so the
/// methods can be called as CommonFunctions.X without a scene instance; print in the ad handlers is
/// the inherited static MonoBehaviour.print.
/// </summary>
public class CommonFunctions : MonoBehaviour
{


    /// <summary>
    /// The save and load loops run i from 0 to totalPlayerCars - 1 and build keys such as
    /// playercar03locked, so this must not exceed the number of playercar0N entries in
    /// gameDictionary. At 11 the loop would look up playercar010locked, and the indexer would throw
    /// KeyNotFoundException.
    /// </summary>
    public static int totalPlayerCars=10;
    /// <summary>
    /// The save and load loops run from 1 to totalLevels inclusive, so a level{n}_locked key must
    /// exist in gameDictionary for every n up to this value.
    /// </summary>
    public static int totalLevels=16;
    /// <summary>
    /// Lane x positions for each environment, returned by getVehiclePos; in every table left lanes
    /// are positive and right lanes negative, mirrored around zero.
    /// </summary>
    public static class DryCarPosition{
        public const float Left = 2.78f;
        public const float Right = -2.78f;
    }
    public static class BridgeCarPosition{
        public const float Left = 2.2f;
        public const float Right = -2.2f;
    }
    /// <summary>
    /// Four lanes, two on each side of zero; getVehiclePos maps lane numbers to these constants in
    /// the order LI, LO, RI, RO.
    /// </summary>
    public static class CityCarPosition{
        public const float LO = 6.74f;
        public const float LI = 2.50f;
        public const float RI = -2.50f;
        public const float RO = -6.74f;
    }
    /// <summary>
    /// Three lanes with Center at zero; getVehiclePos also uses this table for the jungle
    /// environment.
    /// </summary>
    public static class SnowCarPosition{
        public const float Left = 5.20f;
        public const float Right = -5.2f;
        public const float Center=0f;
    }

    /// <summary>
    /// Selects the network showTurnAds uses next: 0 shows Chartboost and 1 shows the AdMob
    /// interstitial. It flips on each call, and any other value makes showTurnAds do nothing.
    /// </summary>
    public static int AdTurn=0;
    private static string AdMobId = "YOUR_ADMOB_BANNER_ID"; 
    private static string AdMobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID"; 
    public static string HighScoresId = "YOUR_LEADERBOARD_ID";
    public static string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";
    /// <summary>
    /// Created by LoadBannerAd; showBannerAds and hideBannerAds dereference it, so they depend on
    /// initAds having run first on iPhone.
    /// </summary>
    private static BannerView bannerView;
    /// <summary>
    /// Replaced by LoadFullScreenAd on each load; showTurnAds reads IsLoaded on whichever instance
    /// is current.
    /// </summary>
    private static InterstitialAd interstitial;
    private static RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Passed to ShowLeaderboardUIWithGlobalID; nothing in this class assigns it, so it keeps the
    /// enum's default value.
    /// </summary>
    private static eLeaderboardTimeScope m_timeScope;

    /// <summary>
    /// Defaults for every tuning value as strings, keyed level{n}_{field} for levels 1 to 16 and
    /// playercar0{i}{field} for cars 0 to 9. Callers parse numbers themselves; for example,
    /// level1_time is "58". The initializer runs once per app launch, and getPlayerData reloads
    /// only the locked entries from PlayerPrefs. Level 1 and cars 00 and 01 start unlocked.
    /// </summary>
    static Dictionary<string, string> gameDictionary = new Dictionary<string, string>(){
    { "level1_distance","-5100" },
    {"level1_time","58"},
    {"level1_trafficecarinterval","3"},
    {"level1_trafficecarloopmin","2"},
    {"level1_trafficecarloopmax","4"},
    {"level1_trafficecardistmin","60"},
    {"level1_trafficecardistmax","80"},
    {"level1_collectibleinterval","5"},
    {"level1_collectible1points","100"},
    {"level1_collectible2points","200"},
    {"level1_collectible3points","500"},
    {"level1_finishlinebonus","1000"},
    {"level1_locked","no"},    

    {"level2_distance","-5300"},
    {"level2_time","59"},
    {"level2_trafficecarinterval","3"},
    {"level2_trafficecarloopmin","2"},
    {"level2_trafficecarloopmax","5"},
    {"level2_trafficecardistmin","60"},
    {"level2_trafficecardistmax","80"},
    {"level2_collectibleinterval","5"},
    {"level2_collectible1points","100"},
    {"level2_collectible2points","200"},
    {"level2_collectible3points","500"},
    {"level2_finishlinebonus","1600"},
    {"level2_locked","yes"},  

    {"level3_distance","-5100"},
    {"level3_time","53"},
    {"level3_trafficecarinterval","3"},
    {"level3_trafficecarloopmin","2"},
    {"level3_trafficecarloopmax","4"},
    {"level3_trafficecardistmin","100"},
    {"level3_trafficecardistmax","120"},
    {"level3_collectibleinterval","4"},
    {"level3_collectible1points","100"},
    {"level3_collectible2points","200"},
    {"level3_collectible3points","500"},
    {"level3_finishlinebonus","1900"},
    {"level3_locked","yes"},  

    {"level4_distance","-6000"},
    {"level4_time","59"},
    {"level4_trafficecarinterval","3"},
    {"level4_trafficecarloopmin","3"},
    {"level4_trafficecarloopmax","5"},
    {"level4_trafficecardistmin","60"},
    {"level4_trafficecardistmax","80"},
    {"level4_collectibleinterval","5"},
    {"level4_collectible1points","100"},
    {"level4_collectible2points","200"},
    {"level4_collectible3points","500"},
    {"level4_finishlinebonus","2500"},
    {"level4_locked","yes"},  

    {"level5_distance","-5500"},
    {"level5_time","49"},
    {"level5_trafficecarinterval","3"},
    {"level5_trafficecarloopmin","3"},
    {"level5_trafficecarloopmax","5"},
    {"level5_trafficecardistmin","60"},
    {"level5_trafficecardistmax","80"},
    {"level5_collectibleinterval","5"},
    {"level5_collectible1points","100"},
    {"level5_collectible2points","200"},
    {"level5_collectible3points","500"},
    {"level5_finishlinebonus","3100"},
    {"level5_locked","yes"},  

    {"level6_distance","-4000"},
    {"level6_time","46"},
    {"level6_trafficecarinterval","3"},
    {"level6_trafficecarloopmin","2"},
    {"level6_trafficecarloopmax","5"},  
    {"level6_trafficecardistmin","100"},
    {"level6_trafficecardistmax","120"},
    {"level6_collectibleinterval","4"},
    {"level6_collectible1points","200"},
    {"level6_collectible2points","400"},
    {"level6_collectible3points","700"},
    {"level6_finishlinebonus","3400"},
    {"level6_locked","yes"},  

    {"level7_distance","-12500"},
    {"level7_time","111"},
    {"level7_trafficecarinterval","3"},
    {"level7_trafficecarloopmin","2"},
    {"level7_trafficecarloopmax","5"},  
    {"level7_trafficecardistmin","100"},
    {"level7_trafficecardistmax","120"},
    {"level7_collectibleinterval","5"},
    {"level7_collectible1points","200"},
    {"level7_collectible2points","400"},
    {"level7_collectible3points","700"},
    {"level7_finishlinebonus","4000"},
    {"level7_locked","yes"},  

    {"level8_distance","-6500"},
    {"level8_time","61"},
    {"level8_trafficecarinterval","3"},
    {"level8_trafficecarloopmin","3"},
    {"level8_trafficecarloopmax","6"},  
    {"level8_trafficecardistmin","60"},
    {"level8_trafficecardistmax","80"},
    {"level8_collectibleinterval","5"},
    {"level8_collectible1points","200"},
    {"level8_collectible2points","400"},
    {"level8_collectible3points","700"},
    {"level8_finishlinebonus","4400"},
    {"level8_locked","yes"},  

    {"level9_distance","-5000"},
    {"level9_time","46"},
    {"level9_trafficecarinterval","3"},
    {"level9_trafficecarloopmin","3"},
    {"level9_trafficecarloopmax","6"},  
    {"level9_trafficecardistmin","60"},
    {"level9_trafficecardistmax","80"},
    {"level9_collectibleinterval","4"},
    {"level9_collectible1points","200"},
    {"level9_collectible2points","400"},
    {"level9_collectible3points","700"},
    {"level9_finishlinebonus","5100"},
    {"level9_locked","yes"},  

    {"level10_distance","-5700"},
    {"level10_time","51"},
    {"level10_trafficecarinterval","3"},
    {"level10_trafficecarloopmin","3"},
    {"level10_trafficecarloopmax","5"},  
    {"level10_trafficecardistmin","60"},
    {"level10_trafficecardistmax","80"},
    {"level10_collectibleinterval","5"},
    {"level10_collectible1points","200"},
    {"level10_collectible2points","400"},
    {"level10_collectible3points","700"},
    {"level10_finishlinebonus","5400"},
    {"level10_locked","yes"},  

    {"level11_distance","-3700"},
    {"level11_time","31"},
    {"level11_trafficecarinterval","3"},
    {"level11_trafficecarloopmin","3"},
    {"level11_trafficecarloopmax","5"},  
    {"level11_trafficecardistmin","100"},
    {"level11_trafficecardistmax","120"},
    {"level11_collectibleinterval","3"},
    {"level11_collectible1points","300"},
    {"level11_collectible2points","500"},
    {"level11_collectible3points","800"},
    {"level11_finishlinebonus","6000"},
    {"level11_locked","yes"},  

    {"level12_distance","-8650"},
    {"level12_time","71"},
    {"level12_trafficecarinterval","3"},
    {"level12_trafficecarloopmin","4"},
    {"level12_trafficecarloopmax","7"},  
    {"level12_trafficecardistmin","60"},
    {"level12_trafficecardistmax","80"},
    {"level12_collectibleinterval","5"},
    {"level12_collectible1points","300"},
    {"level12_collectible2points","500"},
    {"level12_collectible3points","800"},
    {"level12_finishlinebonus","6400"},
    {"level12_locked","yes"},  

    {"level13_distance","-9000"},
    {"level13_time","61"},
    {"level13_trafficecarinterval","3"},
    {"level13_trafficecarloopmin","3"},
    {"level13_trafficecarloopmax","6"},  
    {"level13_trafficecardistmin","60"},
    {"level13_trafficecardistmax","80"},
    {"level13_collectibleinterval","4"},
    {"level13_collectible1points","300"},
    {"level13_collectible2points","500"},
    {"level13_collectible3points","800"},
    {"level13_finishlinebonus","6900"},
    {"level13_locked","yes"},  

    {"level14_distance","-13000"},
    {"level14_time","91"},
    {"level14_trafficecarinterval","3"},
    {"level14_trafficecarloopmin","2"},
    {"level14_trafficecarloopmax","5"},  
    {"level14_trafficecardistmin","100"},
    {"level14_trafficecardistmax","120"},
    {"level14_collectibleinterval","4"},
    {"level14_collectible1points","300"},
    {"level14_collectible2points","500"},
    {"level14_collectible3points","800"},
    {"level14_finishlinebonus","7500"},
    {"level14_locked","yes"},  

    {"level15_distance","-7300"},
    {"level15_time","51"},
    {"level15_trafficecarinterval","3"},
    {"level15_trafficecarloopmin","2"},
    {"level15_trafficecarloopmax","7"},  
    {"level15_trafficecardistmin","60"},
    {"level15_trafficecardistmax","80"},
    {"level15_collectibleinterval","4"},
    {"level15_collectible1points","300"},
    {"level15_collectible2points","500"},
    {"level15_collectible3points","800"},
    {"level15_finishlinebonus","8000"},
    {"level15_locked","yes"},  

    {"level16_distance","-16300"},
    {"level16_time","101"},
    {"level16_trafficecarinterval","3"},
    {"level16_trafficecarloopmin","3"},
    {"level16_trafficecarloopmax","6"},  
    {"level16_trafficecardistmin","110"},
    {"level16_trafficecardistmax","130"},
    {"level16_collectibleinterval","5"},
    {"level16_collectible1points","300"},
    {"level16_collectible2points","500"},
    {"level16_collectible3points","800"},
    {"level16_finishlinebonus","11000"},
    {"level16_locked","yes"},  


    {"playercar00speed","100"},
    {"playercar00handling","1.25"},
    {"playercar00locked","no"},
    {"playercar00speedbuster","0.26"},
    {"playercar00unlockvalue","0"},

    {"playercar01speed","110"},
    {"playercar01handling","1.3"},
    {"playercar01locked","no"},
    {"playercar01speedbuster","0.26"},
    {"playercar01unlockvalue","0"},

    {"playercar02speed","115"},
    {"playercar02handling","1.35"},
    {"playercar02locked","yes"},
    {"playercar02speedbuster","0.27"},
    {"playercar02unlockvalue","10000"},

    {"playercar03speed","125"},
    {"playercar03handling","1.4"},
    {"playercar03locked","yes"},
    {"playercar03speedbuster","0.28"},            
    {"playercar03unlockvalue","20000"},

    {"playercar04speed","130"},
    {"playercar04handling","1.45"},
    {"playercar04locked","yes"},  
    {"playercar04speedbuster","0.28"},
    {"playercar04unlockvalue","28000"},

    {"playercar05speed","135"},
    {"playercar05handling","1.35"},
    {"playercar05locked","yes"},    
    {"playercar05speedbuster","0.29"},
    {"playercar05unlockvalue","35000"},

    {"playercar06speed","150"},
    {"playercar06handling","1.5"},
    {"playercar06locked","yes"},     
    {"playercar06speedbuster","0.31"},          
    {"playercar06unlockvalue","44000"},

    {"playercar07speed","165"},
    {"playercar07handling","1.4"},
    {"playercar07locked","yes"},
    {"playercar07speedbuster","0.34"},
    {"playercar07unlockvalue","52000"},

    {"playercar08speed","180"},
    {"playercar08handling","1.7"},
    {"playercar08locked","yes"},             
    {"playercar08speedbuster","0.36"},    
    {"playercar08unlockvalue","60000"},

    {"playercar09speed","200"},
    {"playercar09handling","2.1"},
    {"playercar09locked","yes"},
    {"playercar09speedbuster","0.4"},
    {"playercar09unlockvalue","75000"},

    };                 
    void Start()
    {

    }
    // Write a function to Save changed Game Data
    public static void changeGameDictionary (string key, string val )
    {
        // Remove then Add makes this an insert-or-replace: Remove simply returns false for a
        // missing key, while Add alone would throw ArgumentException when the key already exists.
        gameDictionary.Remove(key);
        gameDictionary.Add (key, val);
        // The value also goes to PlayerPrefs under the same key, but getPlayerData reads back only
        // the locked keys; other keys start again from the initializer literals after a launch.
        PlayerPrefs.SetString(key, val);

    }
    // Save player Data
    public static void savePlayerData()
    {
        // save the cars data
        for (int i=0;i<totalPlayerCars;i++)
        {
            // Covers indices 0 to 9, so every car's locked flag is saved here.
            PlayerPrefs.SetString("playercar0"+i.ToString()+"locked",gameDictionary["playercar0"+i.ToString()+"locked"]);

        }

        // save the level Data
        for (int i=1;i<=totalLevels;i++)
        {
            // Starting at 1 and stopping at totalLevels covers levels 1 to 16.
            PlayerPrefs.SetString("level"+i.ToString()+"_locked",gameDictionary["level"+i.ToString()+"_locked"]);

        }
    }
    // get Player Data
    public static void getPlayerData()
    {
        // get the playercars data
        for (int i=0;i<totalPlayerCars;i++)
        {
            // Each locked flag is replaced with the stored PlayerPrefs value. A key never saved
            // comes back as an empty string, which is neither "yes" nor "no". The same 0 to 9
            // range as savePlayerData applies.
            gameDictionary.Remove ("playercar0" + i.ToString () + "locked");
            gameDictionary.Add ("playercar0" + i.ToString () + "locked", PlayerPrefs.GetString ("playercar0" + i.ToString () + "locked"));

        }
        // get the level Data

        for (int i=1;i<=totalLevels;i++)
        {
            // Levels 1 to 16, matching savePlayerData.
            gameDictionary.Remove ("level" + i.ToString () + "_locked");
            // Remove before Add keeps Add from throwing, since the initializer already holds the
            // key. A value written by changeGameDictionary, such as level2_locked set to "no", is
            // what this restores after a restart.
            gameDictionary.Add ("level" + i.ToString () + "_locked", PlayerPrefs.GetString ("level" + i.ToString () + "_locked"));

        }
    }
    // get Level Number
    public static int getLevelNumber (string levelName, int len)
    {
        // Substring(len) keeps everything after the first len characters, so
        // getLevelNumber("level12", 5) yields "12" and returns 12. A len larger than the name
        // throws ArgumentOutOfRangeException, and leftover non-digits make int.Parse throw
        // FormatException.
        string levelnumber = levelName.Substring (len);
        return int.Parse (levelnumber);
    }
    //get Game Dictionary value based on key
    public static string getGameDictionaryData (string levelKey)
    {
        // The indexer throws KeyNotFoundException for an unknown key rather than returning null;
        // keys are case-sensitive, and "level3_time" returns "53".
        return gameDictionary [levelKey];
    }
    // Calculate Vehicle Position
    public static float getVehiclePos( int lane)
    {
        // Starting at 0 means an unknown environment, or a lane outside the environment's range,
        // returns 0, which is also the snow Center position.
        float pos = 0;
        // The valid lanes depend on carselection.selectedEnv: bridge and dry take lanes 0 and 1,
        // snow and jungle take 0 to 2, and city takes 0 to 3.
        switch (carselection.selectedEnv)
        {
            case "bridge":
                if (lane == 0)
                {
                    pos = CommonFunctions.BridgeCarPosition.Left;
                } else if (lane == 1)
                {
                    pos = CommonFunctions.BridgeCarPosition.Right;
                }
                
                break;
            case "city":
                if (lane == 0)
                {
                    // City lane numbers do not run left to right: lane 0 is 2.50, lane 1 is 6.74,
                    // lane 2 is -2.50 and lane 3 is -6.74.
                    pos = CommonFunctions.CityCarPosition.LI;
                } else if (lane == 1)
                {
                    pos = CommonFunctions.CityCarPosition.LO;
                } else if (lane == 2)
                {
                    pos = CommonFunctions.CityCarPosition.RI;
                } else if (lane == 3)
                {
                    pos = CommonFunctions.CityCarPosition.RO;
                }
                
                break;
            case "dry":
                if (lane == 0)
                {
                    pos = CommonFunctions.DryCarPosition.Left;
                } else if (lane == 1)
                {
                    pos = CommonFunctions.DryCarPosition.Right;
                }
                
                break;
            case "snow":
                if (lane == 0)
                {
                    pos = CommonFunctions.SnowCarPosition.Left;
                } else if (lane == 1)
                {
                    pos = CommonFunctions.SnowCarPosition.Center;
                } else if (lane == 2)
                {
                    pos = CommonFunctions.SnowCarPosition.Right;
                }
                
                break;
            case "jungle":
                if (lane == 0)
                {
                    // Jungle takes its positions from SnowCarPosition, so jungle lane 2 gives
                    // -5.2, and changing the snow constants moves the jungle lanes too.
                    pos = CommonFunctions.SnowCarPosition.Left;
                } else if (lane == 1)
                {
                    pos = CommonFunctions.SnowCarPosition.Center;
                } else if (lane == 2)
                {
                    pos = CommonFunctions.SnowCarPosition.Right;
                }
                
                break;
        }
        return pos;

    }


   

    //Play Sound
    public static void PlaySound(AudioSource sound){
        // AudioSource.Play restarts the clip from its beginning if the source is already playing.
        sound.Play();
    }

    //Mute Sounds
    public static void PauseAllSounds(bool isPause){
        // GameObject.Find matches by name among active objects only and returns null when none
        // matches, so an active object named scenesounds must be in the scene.
        // GetComponentsInChildren includes that object's own AudioSource and skips inactive
        // children by default.
        AudioSource[] audios = GameObject.Find("scenesounds").GetComponentsInChildren<AudioSource>();
        foreach(AudioSource audio in audios)
        {
            // Setting mute silences the sources without pausing them, so playback keeps advancing;
            // passing false unmutes every source found.
            audio.mute = isPause;
        }
    }



    //Check Internet Connection
    public static bool CheckInternetConnection()
    {
        bool isInternetConnected = false;

        // NotReachable is the only other NetworkReachability value, so this is true whenever any
        // route is available; it does not test whether a server actually answers.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            isInternetConnected = true;

        return isInternetConnected;
    }
    /* Unity Advertisement */
    public static void initAds () {
        // All ad and game-service setup is limited to iPhone; on other platforms nothing is
        // created, and the banner and interstitial fields stay null.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Debug.Log ("admob inited -------------");
            // The banner and the first interstitial are requested first, then the local user is
            // authenticated, and finally Unity Ads starts with test mode off (the false argument).
            LoadBannerAd ();
            LoadFullScreenAd ();
            InitLeaderBoard ();
            Advertisement.Initialize (UnityAdId, false);
        }
    }
    public static void showBannerAds () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            bannerView.Show ();
        }
    }
    public static void hideBannerAds () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            bannerView.Hide ();
        }
    }
    public static void LoadBannerAd () {
        Debug.Log ("Banner ADS");
        // Each call builds a new standard-size BannerView at the bottom of the screen and attaches
        // the shared logging handlers.
        bannerView = new BannerView (AdMobId, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleOnAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        bannerView.OnAdOpening += HandleOnAdOpened;
        bannerView.OnAdClosed += HandleOnAdClosed;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder ().Build ();

        // Load the banner with the request.
        bannerView.LoadAd (request);
        // Show is called right after LoadAd, so the banner is set visible without waiting for
        // OnAdLoaded.
        bannerView.Show ();


    }

    /// <summary>
    /// Alternates networks on each call, driven by AdTurn. Starting from AdTurn 0, the first call
    /// shows Chartboost, sets AdTurn to 1 and starts an AdMob load. The second call sets AdTurn to
    /// 0, caches a Chartboost interstitial, and shows AdMob if it is loaded or else reloads it, in
    /// which case that turn shows nothing.
    /// </summary>
    public static void showTurnAds () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (AdTurn == 0) { // chartboost
                AdTurn = 1;
                Chartboost.showInterstitial (CBLocation.Default);
                // Loading here gives the AdMob interstitial until the next call to finish, because
                // the following turn is the one that shows it.
                LoadFullScreenAd ();
            } else if (AdTurn == 1) { // admob
                AdTurn = 0;
                // Caching on the AdMob turn prepares a Chartboost interstitial before AdTurn comes
                // back to 0.
                Chartboost.cacheInterstitial (CBLocation.Default);
                // interstitial has to exist here, which means LoadFullScreenAd has already run
                // through initAds or an earlier turn.
                if (interstitial.IsLoaded ()) {
                    interstitial.Show ();
                } else {
                    LoadFullScreenAd ();
                }
            }
        }
    }

    /// <summary>
    /// Prefers Unity Ads and falls back to Chartboost rewarded video only when Unity Ads is not
    /// ready; unlike the other ad methods it has no platform check.
    /// </summary>
    public static void showVideoAd () {
        // unity ads
        if (Advertisement.IsReady ()) {
            ShowOptions options = new ShowOptions ();
            // The callback only logs the ShowResult (Finished, Skipped or Failed); no reward is
            // granted in this method.
            options.resultCallback = result => { Debug.Log (result.ToString ()); };
            // A null placement id makes Unity Ads use its default placement.
            Advertisement.Show (null, options);
        } else {
            // Availability is checked where the video is shown and cached, at Default; when none
            // is available, the video is only cached and nothing shows this call.
            if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
                Chartboost.showRewardedVideo (CBLocation.Default);
            } else {
                Chartboost.cacheRewardedVideo (CBLocation.Default);
            }
        }
    }

    /// <summary>
    /// Replaces the interstitial each time, destroying the previous one.
    /// </summary>
    public static void LoadFullScreenAd () {
        Debug.Log ("Load Full Screen ADS");
        if (interstitial != null) interstitial.Destroy ();

        // Create an interstitial.
        interstitial = new InterstitialAd (AdMobInterstitialId);

        // create here Event to listen
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        // The banner and the interstitial share these static handlers, so their log lines say
        // banner even for interstitial events.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder ().Build ();
        // Load the interstitial with the request.

        interstitial.LoadAd (request);
    }
    // Declare event handler for an AdView.
    public static void HandleOnAdLoaded(object sender, EventArgs args)
    {
        // The handlers only log, and nothing in this class reacts to load, failure, open or close;
        // a failed interstitial is retried only when showTurnAds calls LoadFullScreenAd again.
        print("HandleAdLoaded event received");
        Debug.Log("OnLoaded banner");
        
    }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the failure reason supplied by the ad SDK.
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
        Debug.Log("OnAdFailedToLoad banner ");
        
    }


    public static void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
        Debug.Log("HandleOnAdOpened banner");
    }

    public static void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
        Debug.Log("HandleOnAdClosed banner ");
    }


    /* leader board */
    public static void InitLeaderBoard () {
        // The leaderboard metadata is read from the plugin settings only to log how many
        // leaderboards are configured.
        LeaderboardMetadata[] _leaderboardMetaDataCollection=NPSettings.GameServicesSettings.LeaderboardMetadataCollection;
        int LBCount=_leaderboardMetaDataCollection.Length;
        Debug.Log("LeaderBoardCounter = "+LBCount);
        // Authentication starts only when the user is not yet signed in, and it finishes
        // asynchronously through the callback in AuthenticateUser.
        if (!IsAuthenticated ()) {
            Debug.Log ("is Not Autho get auto");
            AuthenticateUser();
            
        } else {
            Debug.Log("is  already Autho");
        }
    }

    // Check if local player information is available
    private static bool IsAuthenticated ()
    {
        return NPBinding.GameServices.LocalUser.IsAuthenticated;
    }
    private static void AuthenticateUser ()
    {
        // The callback runs when the platform finishes; success is only logged and nothing is
        // stored.
        NPBinding.GameServices.LocalUser.Authenticate((_success, _error)=>{
            Debug.Log("Local user authentication finished.");
            Debug.Log ("Error. = " + _error.GetPrintableString ());


            if (_success) {
                Debug.Log ("Login Success = " + NPBinding.GameServices.LocalUser);
            }

        });
    }

    private static void SignOut ()
    {


        // The result is only logged; a failure also prints the error.
        NPBinding.GameServices.LocalUser.SignOut((_success, _error)=>{

            if (_success)
                Debug.Log ("Local user is signed out successfully!");
            else {
                Debug.Log("Request to signout local user failed.");
                Debug.Log ("Error. = " + _error.GetPrintableString ());
            }
        });
    }

    // Request to load user profiles
    private static void LoadUsers (string[] _userIDList)
    {

        NPBinding.GameServices.LoadUsers(_userIDList,(_users, _error)=>{
            Debug.Log("Load users info request finished.");
            Debug.Log ("Error. = " + _error.GetPrintableString ());

            // The null check covers a callback that arrives without a user list.
            if (_users != null) {
                foreach (User _user in _users) {
                    Debug.Log ("Currunt user. = " + _user.ToString ());
                }
            }
        });       
    }
    /// <summary>
    /// Shows the leaderboard user interface with global i.
    /// </summary>
    public static void ShowLeaderboardUIWithGlobalID ()
    {
        Debug.Log ("Sending request to show leaderboard view.");

        // Opens the platform leaderboard for HighScoresId; the callback runs when the view is
        // dismissed and only logs.
        NPBinding.GameServices.ShowLeaderboardUIWithGlobalID (
            HighScoresId,
            m_timeScope,
            (_error) => {
                Debug.Log ("Leaderboard view dismissed.");
                Debug.Log ("Error. = " + _error.GetPrintableString ());
            });
    }

    /// <summary>
    /// Reports the score to leaderboard with global i.
    /// </summary>
    /// <param name="_score">The score to report.</param>
    public static void ReportLeaderboardWithGlobalID (int _score)
    {
    // Reports _score to the leaderboard named by HighScoresId asynchronously, so the method
    // returns before the outcome is known; the lambda captures _score and logs it on success.
    NPBinding.GameServices.ReportScoreWithGlobalID(HighScoresId,_score,(_success, _error)=>{
                if (_success) {
                    Debug.Log ("Request to report score to leaderboard with GID finished successfully. = " + HighScoresId);
                    Debug.Log ("New score. = " + _score);
                }
                else
                {
                    Debug.Log ("Request to report score to leaderboard with GID ffailed. = " + HighScoresId);
                    Debug.Log ("Error. = " + _error.GetPrintableString ());
                }
            });
    }
    // To achieved the Achievements
    public static void ReportProgressWithAchivementGlobalID (string _achievementGID)
    {
        // get number of steps to complete achievements
        int completinglevel = NPBinding.GameServices.GetNoOfStepsForCompletingAchievement (_achievementGID);
        // completinglevel is not used; progress is always reported as 100, which completes the
        // achievement in one call.
        double _progress=100;
        // The request is asynchronous; _status in the callback tells whether the report succeeded
        // and is only logged.
        NPBinding.GameServices.ReportProgressWithGlobalID (_achievementGID, _progress,(_status, _error)=>{

                        if (_status) {
                Debug.Log ("Request to report progress of achievement with GID= {0} finished successfully.= " + _achievementGID);
                Debug.Log ("Percentage completed= {0}. = " + _progress);
            }
            else
            {
                Debug.Log ("Request to report progress of achievement with GID= {0} failed. = " + _achievementGID  );
                Debug.Log ("Error= {0}. = " + _error.GetPrintableString () );
            }


        });
          
    }
    /// <summary>
    /// Shows the achievements user interface.
    /// </summary>
    public static void ShowAchievementsUI ()
    {
        Debug.Log ("Sending request to show achievements view.");

        // The callback fires when the achievements view is dismissed.
        NPBinding.GameServices.ShowAchievementsUI(
            (_error) => {
                Debug.Log ("Achievements view dismissed.");
                Debug.Log (string.Format ("Error= {0}.", _error.GetPrintableString ()));
            }
        );
    }
}
