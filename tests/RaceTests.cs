/*
 * Drives races through the command runner and checks the positions, speeds, texts and static flags
 * of the race scene. Each test begins with Start, so values forced in one test, such as carSpeed
 * or totalTrafficVehicles, are reset before the next. The car travels toward negative z, from 172
 * to below 0, so ahead of it means a smaller z. Traffic and Ahead place objects 3 units that way,
 * close enough that contact shows after a wait of 0.02 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race on level1 (the city) with playercar00 (top speed 100), unless a test says otherwise.</summary>
public class RaceTests : Game
{
    const string ToRace = ToCars + "\ntap playercar00";

    static Transform Car
    {
        get { return At("playercar"); }
    }

    /// <summary>Puts a traffic car of the pool on the road just ahead of the player's car, as a wave would.</summary>
    static GameObject Traffic(int index, string tag)
    {
        // Takes a car from the createtrack pool by index instead of waiting for a wave, and the
        // tag sets which side it counts as; yaw 180 is the heading the crash check compares
        // against.
        GameObject other = GameObject.Find("scripts").GetComponent<createtrack>().trafficCars[index];
        other.SetActiveRecursively(true);
        other.tag = tag;
        other.transform.rotation = Quaternion.Euler(0, 180, 0);
        other.transform.position = Car.position + new Vector3(0, 0, -3);
        return other;
    }

    static void Ahead(string prefab)
    {
        // The prefab is loaded by its Resources path and set down just ahead of the car.
        Object.Instantiate(Resources.Load(prefab), Car.position + new Vector3(0, 0, -3), Quaternion.identity);
    }

    [Fact]
    public void TheCountdownAndTheCameraSwingStartTheRaceThenTheCameraFollowsTheCar()
    {
        Start();
        // At 0.1 seconds the countdown reads Get Ready, the car sits at its start z of 172 and the
        // finish line is at -5100.
        Run(ToRace + "\nwait 0.1");
        Assert.Equal("Get Ready", Text("countdown"));
        Assert.Equal(172, Car.position.z);
        Assert.Equal(-5100, At("finishline").position.z);

        foreach (string count in new[] { "3", "2", "1", "GO" })
        {
            Run("wait 1");
            Assert.Equal(count, Text("countdown"));
        }
        Assert.Equal(172, Car.position.z);
        // The car has not moved through GO, and the pause button stays absent during the
        // countdown.
        Assert.Null(GameObject.Find("gameplayUI/PauseButton1/PauseButton"));

        Run("wait 1.5");
        Assert.Null(GameObject.Find("countdown"));
        Assert.Equal(10, Camera.main.transform.eulerAngles.x, 3);
        Assert.True(Camera.main.GetComponent<Smoothfollow>().enabled);
        Assert.NotNull(GameObject.Find("gameplayUI/PauseButton1/PauseButton"));

        Run("wait 5");
        Assert.True(Car.position.z < 0);
        // The camera trails the car, so its z is 22 to 45 units larger than the car's, at a height
        // of 4.
        Assert.InRange(Camera.main.transform.position.z - Car.position.z, 22, 45);
        Assert.Equal(4, Camera.main.transform.position.y, 3);
    }

    [Fact]
    public void SpeedClimbsToTheTopSpeedAndTheDisplayShowsTimeSpeedAndPoints()
    {
        Start();
        Run(ToRace + "\nwait 8");
        // After 8 seconds the car is still accelerating, and 6 more seconds bring playercar00 to
        // its top speed of 100.
        Assert.InRange(carscript.carSpeed, 21, 99);

        Run("wait 6");

        Assert.Equal(100, carscript.carSpeed);
        // The speed readout shows 200 while carSpeed is 100.
        Assert.Equal("200", Text("gameplayUI/disp/speed"));
        Assert.Equal("0", Text("gameplayUI/disp/points"));
        Assert.InRange(int.Parse(Text("gameplayUI/disp/time")), 52, 55);
    }

    [Fact]
    public void TiltAndArrowKeysSteerWithinTheRoad()
    {
        Start();
        // Neither a tilt of 1 nor the following tilt of 0.03 moves the car off x 0 within these
        // half-seconds.
        Run(ToRace + "\nwait 7\ntilt 1\nwait 0.5\ntilt 0.03\nwait 0.5");
        Assert.Equal(0, Car.position.x);

        Run("tilt 0.5\nwait 0.2");
        Assert.InRange(Car.position.x, -7.6, -0.1);
        Run("wait 3");
        // A tilt of 0.5 steers toward negative x and stops at the edge -7.6, and a tilt of -0.5
        // reaches the other edge at 7.6.
        Assert.Equal(-7.6, Car.position.x, 3);
        Run("tilt -0.5\nwait 6");
        Assert.Equal(7.6, Car.position.x, 3);

        Run("tilt 0\nhold LeftArrow\nwait 0.1");
        // With the tilt at 0, a held LeftArrow puts the car at x 4 and RightArrow at x -4 within
        // 0.1 seconds.
        Assert.Equal(4, Car.position.x);
        Run("release LeftArrow\nhold RightArrow\nwait 0.1");
        Assert.Equal(-4, Car.position.x);
    }

    [Theory]
    [InlineData(4, "Snow")]
    [InlineData(2, "Rain")]
    public void TheWeatherMovesWithTheCar(int level, string weather)
    {
        Reached(level);
        Start();
        Run("load levelselection\nwait 2\ntap level" + level + "\nwait 1\ntap playercar00\nwait 12");

        Assert.True(Car.position.z < 0);
        // After 12 seconds the weather object's z matches the car's to two decimals, so it travels
        // along with the car.
        Assert.Equal(Car.position.z, At(weather).position.z, 2);
    }

    [Fact]
    public void RunningOutOfTimeIsGameOverOnce()
    {
        Start();
        Run("load levelselection\nwait 2\ntap level1\nwait 1");
        // The level's time is cut to 4 seconds before the car is tapped, so the race that loads
        // next runs out of time well inside the 16-second wait.
        CommonFunctions.changeGameDictionary("level1_time", "4");

        string log = Run("tap playercar00\nwait 16");

        Assert.True(carscript.isGameOver);
        // Game over asks Unity Ads once, so a single IsReady line shows that it was handled only
        // one time.
        Assert.Single(log.Split('\n'), line => line.StartsWith("[Unity Ads] IsReady"));
        Assert.Equal(-91.5, At("gameover").position.y, 2);
        Assert.False(GameObject.Find("playercar").GetComponent<Collider>().enabled);
        float z = Car.position.z;
        Run("wait 1");
        Assert.Equal(z, Car.position.z);
    }

    [Fact]
    public void RoadPatchesTrafficCollectiblesAndTheAirplaneComeAheadOfTheCar()
    {
        Start();
        Run(ToRace + "\nwait 10.1");
        float camera = Camera.main.transform.position.z;

        Assert.Equal(-1032, At("road0").position.z);
        var traffic = Enumerable.Range(0, 12).Select(i => GameObject.Find("trafficcar" + i)).Where(t => t != null).ToList();
        Assert.InRange(traffic.Count, 2, 3);
        foreach (GameObject car in traffic)
        {
            // Each traffic car is 480 to 800 units ahead of the camera, in a lane at ±2.5 or
            // ±6.74. Cars on negative x are tagged carontrack_right and those on positive x
            // carontrack_left.
            Assert.InRange(car.transform.position.z, camera - 800, camera - 480);
            Assert.Contains(car.transform.position.x, new[] { 2.5f, 6.74f, -2.5f, -6.74f });
            Assert.Equal(car.transform.position.x < 0 ? "carontrack_right" : "carontrack_left", car.tag);
        }
        // Exactly one of the six collectible kinds is active, about 800 ahead of the camera and
        // within the road's ±7.6.
        var collectible = new[] { "apple", "cake", "kiwi", "pizza", "sodacan", "coin" }.Select(n => GameObject.Find("collectibles_" + n)).Single(c => c != null);
        Assert.InRange(collectible.transform.position.z, camera - 810, camera - 790);
        Assert.InRange(collectible.transform.position.x, -7.6, 7.6);

        Run("wait 15");
        Assert.Equal(-1548, At("road1").position.z);
        // Fifteen seconds later road1 has been placed at -1548, ahead of the camera.
        Assert.True(At("road1").position.z < Camera.main.transform.position.z);
        Assert.Contains(createtrack.planePosition, new[] { "front", "back", "left", "right" });
        Vector3 plane = At("airplane").position;
        Run("wait 0.1");
        Assert.NotEqual(plane, At("airplane").position);
    }

    [Fact]
    public void NoTrafficWaveWhilePausedBelowHalfTopSpeedOrPastTwelveCars()
    {
        Start();
        // Three runs from Start in one test. In the first, a pause held across the 10-second mark
        // adds no traffic.
        Run(ToRace + "\nwait 9\ntap PauseButton\nwait 2");
        Assert.Equal(0, createtrack.totalTrafficVehicles);

        Start();
        Run(ToRace + "\nwait 9.98");
        // Forcing carSpeed to 20, below half of the top speed of 100, just before 10 seconds also
        // adds none.
        carscript.carSpeed = 20;
        Run("wait 0.1");
        Assert.Equal(0, createtrack.totalTrafficVehicles);

        Start();
        Run(ToRace + "\nwait 9.9");
        // With the count already at 11, no wave is added and the count stays at 11.
        createtrack.totalTrafficVehicles = 11;
        Run("wait 0.2");
        Assert.Equal(11, createtrack.totalTrafficVehicles);
    }

    [Fact]
    public void ACrashSlowsShakesBlinksAndPushesTheOtherCarButNotASecondTimeWhileBlinking()
    {
        Start();
        Run(ToRace + "\nwait 9");
        GameObject other = Traffic(0, "carontrack_left");

        Run("wait 0.02");

        // The crash drops the speed to about 20 and turns the other car from yaw 180 to 160. It
        // pushes that car more than 15 units ahead, hides the player's renderer for the blink, and
        // shakes the camera off x 0.
        Assert.InRange(carscript.carSpeed, 20, 20.5);
        Assert.Equal(160, other.transform.eulerAngles.y, 3);
        Assert.True(other.transform.position.z < Car.position.z - 15);
        Assert.False(GameObject.Find("playercar").GetComponent<Renderer>().enabled);
        Assert.NotEqual(0, Camera.main.transform.position.x);

        float speed = carscript.carSpeed;
        GameObject second = Traffic(1, "carontrack_right");
        Run("wait 0.02");
        // A second car hit while the player's car blinks leaves the speed climbing and its own yaw
        // at 180, so no crash is counted.
        Assert.True(carscript.carSpeed > speed);
        Assert.Equal(180, second.transform.eulerAngles.y, 3);

        Run("wait 2");
        // After 2 seconds the blink is over, and a third car crashes just as the first did.
        Assert.True(GameObject.Find("playercar").GetComponent<Renderer>().enabled);
        Traffic(2, "carontrack_right");
        Run("wait 0.02");
        Assert.InRange(carscript.carSpeed, 20, 20.5);
    }

    [Fact]
    public void CollectiblesGiveTheLevelsPointsByTagAndTimePowerFiveSeconds()
    {
        Start();
        Run(ToRace + "\nwait 9");

        // Each prefab is picked up within 0.1 seconds. Apple gives 100, cake 200 and pizza 500, so
        // the points go 100, 300, 800.
        Ahead("prefabs/collectibles/collectibles_apple");
        Run("wait 0.1");
        Assert.Equal("100", Text("gameplayUI/disp/points"));
        Ahead("prefabs/collectibles/collectibles_cake");
        Run("wait 0.1");
        Assert.Equal("300", Text("gameplayUI/disp/points"));
        Ahead("prefabs/collectibles/collectibles_pizza");
        Run("wait 0.1");
        Assert.Equal("800", Text("gameplayUI/disp/points"));

        int time = int.Parse(Text("gameplayUI/disp/time"));
        Ahead("prefabs/collectibles/collectibles_timepower");
        Run("wait 0.02");
        // The readout is in whole seconds, so the time power's five seconds show as a rise of 4 or
        // 5, with no points added.
        Assert.InRange(int.Parse(Text("gameplayUI/disp/time")) - time, 4, 5);
        Assert.Equal("800", Text("gameplayUI/disp/points"));
    }

    [Fact]
    public void TheFinishLineClearsTheLevelUnlocksTheNextAndShowsTheScores()
    {
        Start();
        Run(ToRace + "\nwait 70");

        Assert.True(carscript.isLevelCleared);
        Assert.Equal(-91.5, At("levelcleared").position.y, 2);
        int points = int.Parse(Text("levelcleared/levelscore").Substring("Level Score: ".Length));
        // Starting from 0, the total is the level score plus level1's 1000 win points, and the
        // same sum is saved as TotalScore.
        Assert.Equal("Total Score: " + (points + 1000), Text("levelcleared/totalscore"));
        Assert.Equal(points + 1000, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("level2", PlayerPrefs.GetString("currentUnlockedLevel"));
        Assert.Equal("no", PlayerPrefs.GetString("level2_locked"));
        Assert.False(Camera.main.GetComponent<Smoothfollow>().enabled);
        // Once the level is cleared, the pause button no longer pauses.
        Run("tap PauseButton\nwait 1");
        Assert.False(gameplayUI.isGamePaused);

        Assert.Contains("scene levelselection", Run("tap LCNextLevel"));
        Run("wait 2");
        Assert.Equal(0.3, At("level2").localScale.x, 3);
        Assert.Equal(14, At("lock").position.y);
    }

    [Fact]
    public void Level16StaysTheLastAndNextLevelThenShowsTheCompletedPanel()
    {
        // Reached(16) opens every level, and CrossTheFinish ends the race without driving the full
        // distance.
        Reached(16);
        Start();
        Run("load levelselection\nwait 2\ntap level16\nwait 1\ntap playercar00\nwait 8");
        CrossTheFinish();

        Assert.True(carscript.isLevelCleared);
        Assert.Equal("level16", PlayerPrefs.GetString("currentUnlockedLevel"));
        Assert.False(PlayerPrefs.HasKey("level17_locked"));
        // With no level after 16, LCNextLevel loads no scene. It takes away the level-cleared
        // panel and brings in the game-completed panel.
        Assert.DoesNotContain("scene", Run("tap LCNextLevel\nwait 1"));
        Assert.Null(GameObject.Find("levelcleared"));
        Assert.Equal(-91.5, At("gamecompleted").position.y, 2);
    }

    [Fact]
    public void PauseStopsTheCarAndMutesTheSoundsAndResumeBringsThemBack()
    {
        Start();
        Run(ToRace + "\nwait 8\ntap PauseButton\nwait 1");

        Assert.True(gameplayUI.isGamePaused);
        Assert.Equal(-91.5, At("pausemenu").position.y, 2);
        Assert.True(GameObject.Find("scenesounds/snd_carrun").GetComponent<AudioSource>().mute);
        float z = Car.position.z;
        Run("wait 1");
        // While the game is paused, the car's z does not change over a further second.
        Assert.Equal(z, Car.position.z);

        Run("tap PResume\nwait 1");

        Assert.False(gameplayUI.isGamePaused);
        Assert.Equal(-45, At("pausemenu").position.y, 2);
        Assert.False(GameObject.Find("scenesounds/snd_carrun").GetComponent<AudioSource>().mute);
        Assert.True(Car.position.z < z);
    }

    [Fact]
    public void SpeedUpButtonsAddTheCarsBoostUpToItsTopSpeed()
    {
        Start();
        Run(ToRace + "\nwait 7");
        float speed = carscript.carSpeed;

        Run("tap speedupleft");
        // One tap adds playercar00's boost of 0.52, and at top speed a tap leaves the speed at
        // 100.
        Assert.Equal(speed + 0.52, carscript.carSpeed, 3);

        Run("wait 8\ntap speedupright");
        Assert.Equal(100, carscript.carSpeed);
    }

    [Fact]
    public void PlayAgainRestartsTheRaceAndMainMenuGoesBackThroughLoading()
    {
        Start();
        Run(ToRace + "\nwait 8\ntap PauseButton\nwait 1");

        // PRestart goes through loading back to the city scene, clears the pause and puts the car
        // back at z 172.
        Assert.Contains("scene loading\nscene city\n", Run("tap PRestart\nwait 0.1"));
        Assert.False(gameplayUI.isGamePaused);
        Assert.Equal(172, Car.position.z);

        Assert.Contains("scene loading\nscene mainmenu\n", Run("wait 1\ntap PMainMenu\nwait 0.1"));
        Assert.Equal("", levelselection.selectedLevel);
    }
}
