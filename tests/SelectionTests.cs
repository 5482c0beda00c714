/*
 * Walks the menu screens through the command runner: the splash, the level cards, the car cards,
 * the unlock purchase, the free-points buttons and the hand-off to the race. Screens are checked
 * by where panels and cards sit and by the scene lines in the captured output; a tap that loads
 * nothing prints no "scene" line. Reached seeds the prefs file before Start, and a test that needs
 * a second setup calls both again.
 */
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The splash, level selection, car selection and the way to the race.</summary>
public class SelectionTests : Game
{
    [Fact]
    public void SplashFadesInOverThreeSecondsThenTheMainMenuLoads()
    {
        Start();

        // The main menu loads after three seconds, not before 2.9.
        Assert.DoesNotContain("scene mainmenu", Run("wait 2.9"));
        Assert.Contains("scene mainmenu", Run("wait 0.2"));
    }

    [Fact]
    public void FirstStartOpensOnLevel1WithItsInfoAndSavesTheDefaults()
    {
        Start();

        // show prints each object's path, position, scale, tag and text, and the asserts match
        // these piece by piece.
        string shown = Run("load levelselection\nwait 2\nshow level1/target\nshow level1/time\nshow level1/bonus\nshow totalpoints\nshow lock");

        Assert.Contains("level1/target pos=(0.00, 0.00, 9.00) scale=(1.00, 1.00, 1.00) tag=Untagged text=Target: 510m", shown);
        Assert.Contains("text=Time: 57sec", shown);
        Assert.Contains("text=Win Points: 1000", shown);
        Assert.Contains("totalpoints pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) tag=Untagged text=0", shown);
        Assert.Contains("lock pos=(0.00, 14.00, 8.00)", shown);
        // On a first start the defaults are already written to the prefs file, before any race.
        string saved = File.ReadAllText(prefs);
        Assert.Contains("playercar00locked=no", saved);
        Assert.Contains("playercar02locked=yes", saved);
        Assert.Contains("level2_locked=yes", saved);
        Assert.Contains("currentUnlockedLevel=level1", saved);
    }

    [Fact]
    public void LevelSelectionOpensOnTheHighestUnlockedLevel()
    {
        Reached(3, "TotalScore=4200");
        Start();

        Run("load levelselection\nwait 2");

        Assert.Equal("Target: 510m", Text("level3/target"));
        Assert.Equal("Time: 52sec", Text("level3/time"));
        Assert.Equal("Win Points: 1900", Text("level3/bonus"));
        Assert.Equal("4200", Text("totalpoints"));
        // The highest unlocked card is the enlarged one at scale 0.3, and the other cards shrink
        // to 0.001.
        Assert.Equal(0.3, At("level3").localScale.x, 3);
        Assert.Equal(0.001, At("level1").localScale.x, 4);
    }

    [Fact]
    public void NextAndPrevBrowseTheCardsAndTheLockFollowsALockedCard()
    {
        Start();
        Run("load levelselection\nwait 2\ntap buttonnext\nwait 2");

        Assert.Equal("Target: 530m", Text("level2/target"));
        Assert.Equal(0.3, At("level2").localScale.x, 3);
        Assert.Equal(0.001, At("level1").localScale.x, 4);
        // Browsing onto locked level2 brings the lock down to y -0.38, and going back to level1
        // returns it to 14.
        Assert.Equal(-0.38, At("lock").position.y, 2);

        Run("tap buttonprev\nwait 2");

        Assert.Equal("Target: 510m", Text("level1/target"));
        Assert.Equal(0.3, At("level1").localScale.x, 3);
        Assert.Equal(14, At("lock").position.y);
    }

    [Fact]
    public void BrowsingStopsAtBothEndsAndWhileACardIsMoving()
    {
        Start();
        // buttonnext at 0.5 seconds, while the first card is still moving in, is ignored, and
        // buttonprev on the first card does nothing, so levelCount stays 0.
        Run("load levelselection\nwait 0.5\ntap buttonnext\nwait 2\ntap buttonprev\nwait 2");
        Assert.Equal(0, levelselection.levelCount);
        Assert.Equal(0, At("level1").position.x);

        // With all 16 levels open, selection starts on level16 at index 15, and buttonnext cannot
        // go past it.
        Reached(16);
        Start();
        Run("load levelselection\nwait 2\ntap buttonnext\nwait 2");
        Assert.Equal(15, levelselection.levelCount);
        Assert.Equal(0, At("level16").position.x);
    }

    [Fact]
    public void AnUnlockedCardOpensCarSelectionALockedOneDoesNothingAndBackOpensTheMainMenu()
    {
        Start();
        Run("load levelselection\nwait 2\ntap buttonnext\nwait 2");

        Assert.DoesNotContain("scene", Run("tap level2\nwait 1"));
        // A tap on locked level2 loads nothing, while level1 still opens car selection and becomes
        // the selected level.
        Assert.Contains("scene carselection", Run("tap level1"));
        Assert.Equal("level1", levelselection.selectedLevel);
        Run("load levelselection\nwait 2");
        Assert.Contains("scene mainmenu", Run("tap buttonback"));
    }

    [Fact]
    public void CarSelectionOpensOnTheSavedCarWithItsStatsAndTheTotalPoints()
    {
        Reached(1, "selectedCar=playercar01", "TotalScore=300");
        Start();

        Run(ToCars);

        // The saved car is centred at x 0 at full scale. Cards are 25 apart, so playercar00 sits
        // at -25.
        Assert.Equal(0, At("playercar01").position.x);
        Assert.Equal(1, At("playercar01").localScale.x);
        Assert.Equal(-25, At("playercar00").position.x);
        Assert.Equal("1.3", Text("playercar01/handlingvalue"));
        Assert.Equal("220", Text("playercar01/speedvalue"));
        Assert.Equal("0", Text("playercar01/unlockvalue"));
        Assert.Equal("300", Text("totalpoints"));
    }

    [Fact]
    public void NextAndPrevBrowseTheCarsWithLockAndUnlockOnlyForALockedCar()
    {
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2");
        Assert.Equal(0, At("playercar01").position.x);
        Assert.Equal(-25, At("playercar00").position.x);
        // An unlocked car shows the lock at y 8 and keeps the unlock button down at -15. A locked
        // one brings the lock to 0 and the unlock button to -2.8.
        Assert.Equal(8, At("lock").position.y);

        Run("tap buttonnext\nwait 2");
        Assert.Equal("10000", Text("playercar02/unlockvalue"));
        Assert.Equal("230", Text("playercar02/speedvalue"));
        Assert.Equal(0, At("lock").position.y);
        Assert.Equal(-2.8, At("unlock").position.y, 3);

        Run("tap buttonprev\nwait 2");
        Assert.Equal(0, At("playercar01").position.x);
        Assert.Equal(25, At("playercar02").position.x);
        Assert.Equal(8, At("lock").position.y);
        Assert.Equal(-15, At("unlock").position.y);
    }

    [Fact]
    public void CarBrowsingStopsAtBothEnds()
    {
        Start();
        Run(ToCars + "\ntap buttonprev\nwait 2");
        // buttonprev on playercar00 and buttonnext on playercar09, the last car, both leave the
        // card centred.
        Assert.Equal(0, At("playercar00").position.x);

        Reached(1, "selectedCar=playercar09");
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2");
        Assert.Equal(0, At("playercar09").position.x);
        Assert.Equal("75000", Text("playercar09/unlockvalue"));
    }

    [Fact]
    public void WithEnoughPointsOkTakesThePointsAndUnlocksTheCar()
    {
        Reached(1, "TotalScore=20000");
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2\ntap buttonnext\nwait 2\ntap unlock\nwait 1");

        Assert.Equal(0, At("purchasewindow").position.y);
        // Two buttonnext taps reach playercar02, which costs 10000, so the window shows 20000 -
        // 10000 = 10000 left after the unlock.
        Assert.Null(GameObject.Find("playercar02"));
        Assert.Equal("Total Points: 20000", Text("purchasewindow/TotalPoints"));
        Assert.Equal("Unlock Points: 10000", Text("purchasewindow/unlockvalue"));
        Assert.Equal("Points after unlock: 10000", Text("purchasewindow/pointsafterunlock"));

        Run("tap btnok\nwait 1");

        // OK sends the window back to y 11, takes and saves the 10000 points, and the car now
        // leads on to the race.
        Assert.Equal(11, At("purchasewindow").position.y);
        Assert.Equal("10000", Text("totalpoints"));
        Assert.Equal(10000, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(8, At("lock").position.y);
        Assert.Contains("scene loading", Run("tap playercar02"));
    }

    [Fact]
    public void CancelLeavesThePointsAndTheCarLocked()
    {
        Reached(1, "TotalScore=20000");
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2\ntap buttonnext\nwait 2\ntap unlock\nwait 1\ntap btncancel\nwait 1");

        Assert.Equal(11, At("purchasewindow").position.y);
        Assert.Equal(0, At("lock").position.y);
        Assert.Equal("20000", Text("totalpoints"));
        Assert.Equal(20000, PlayerPrefs.GetInt("TotalScore"));
        // Cancel changes nothing: the points stay at 20000 and a tap on the car loads no scene.
        Assert.DoesNotContain("scene", Run("tap playercar02\nwait 1"));
    }

    [Fact]
    public void WithoutEnoughPointsTheMessageShowsAndItsOkTakesItAway()
    {
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2\ntap buttonnext\nwait 2\ntap unlock\nwait 1");

        // With 0 points the message comes up at y 0 instead of the window, and while it shows,
        // buttonback loads nothing.
        Assert.Equal(0, At("purchasemessage").position.y);
        Assert.Equal(11, At("purchasewindow").position.y);
        Assert.DoesNotContain("scene", Run("tap buttonback\nwait 1"));

        Run("tap messageok\nwait 1");

        Assert.Equal(11, At("purchasemessage").position.y);
        Assert.Equal(0, At("lock").position.y);
        // messageok hides the message and leaves the locked car centred with the points at 0.
        Assert.Equal(0, At("playercar02").position.x);
        Assert.Equal("0", Text("totalpoints"));
    }

    [Fact]
    public void FreePointsAskUnityAdsThenChartboostAndPayNothingWithoutAVideo()
    {
        Start();
        Run(ToCars);

        string log = Run("tap btnFreePoints1\nwait 1");

        // Unity Ads is asked first. When it is not ready, Chartboost is asked for a rewarded video
        // and, having none, is told to cache one.
        Assert.Contains("[Unity Ads] IsReady: False\n[Chartboost] hasRewardedVideo Default: False\n[Chartboost] cacheRewardedVideo Default", log);
        Assert.Equal("0", Text("totalpoints"));
    }

    [Fact]
    public void EachFinishedUnityAdsVideoPaysAThousandAndASkippedOneNothing()
    {
        Start();
        Run(ToCars);
        // ready and result are static fields that Start resets, and a Skipped result pays nothing.
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Skipped;
        Run("tap btnFreePoints1\nwait 1");
        Assert.Equal("0", Text("totalpoints"));

        Advertisement.result = ShowResult.Finished;
        Run("tap btnFreePoints1\nwait 1\ntap btnFreePoints2\nwait 1");

        Assert.Equal("2000", Text("totalpoints"));
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void EachFinishedChartboostVideoPaysItsRewardOnceAndAScreenLeftPaysNothing()
    {
        Start();
        // Car selection is left for level selection and entered again before any video is shown.
        Run(ToCars + "\ntap buttonback\nwait 2\ntap level1\nwait 1");
        Chartboost.videoReward = 500;

        Run("tap btnFreePoints1\nwait 1");
        Assert.Equal("500", Text("totalpoints"));

        Run("tap btnFreePoints1\nwait 1");
        // Each tap pays the 500 reward once, so the total goes 500 then 1000, and the earlier
        // visit adds nothing.
        Assert.Equal("1000", Text("totalpoints"));
    }

    [Fact]
    public void AnUnlockedCarIsSavedAndTheRaceOfTheLevelsEnvironmentLoadsThroughLoading()
    {
        Reached(2);
        Start();
        Run("load levelselection\nwait 2\ntap level2\nwait 1");

        // level2 uses the jungle scene, reached through loading. The chosen car is saved to
        // PlayerPrefs and kept in carselection.selectedCar.
        Assert.Contains("scene loading\nscene jungle\n", Run("tap playercar01\nwait 0.1"));
        Assert.Equal("playercar01", PlayerPrefs.GetString("selectedCar"));
        Assert.Equal("playercar01", carselection.selectedCar);
    }

    [Fact]
    public void ALockedCarDoesNothingAndBackOpensLevelSelection()
    {
        Start();
        Run(ToCars + "\ntap buttonnext\nwait 2\ntap buttonnext\nwait 2");

        Assert.DoesNotContain("scene", Run("tap playercar02\nwait 1"));
        Assert.Contains("scene levelselection", Run("tap buttonback"));
    }

    [Fact]
    public void LoadingGoesToTheMainMenuWhenARaceMenuAskedForIt()
    {
        Start();
        // isToMenu is set before the loading scene starts, so loading goes on to the main menu and
        // clears the flag.
        gameplayUI.isToMenu = true;

        Assert.Contains("scene loading\nscene mainmenu\n", Run("load loading\nwait 0.1"));
        Assert.False(gameplayUI.isToMenu);
    }
}
