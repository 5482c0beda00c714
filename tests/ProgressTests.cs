/*
 * Checks that progress made in one run survives a second Start in the same test. Start resets
 * static state but reads the same prefs file, so whatever is checked after it must have been kept
 * through PlayerPrefs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Progress is kept in PlayerPrefs, and so in the prefs file, across runs.</summary>
public class ProgressTests : Game
{
    [Fact]
    public void AnUnlockedCar09TheTotalScoreAndTheChosenCarOutliveARestart()
    {
        // 80000 minus the 75000 that playercar09 costs leaves the 5000 that totalpoints shows
        // after the restart.
        File.WriteAllText(prefs, "TotalScore=80000\n");
        Start();
        Run(ToCars + string.Concat(Enumerable.Repeat("\ntap buttonnext\nwait 2", 9)) + "\ntap unlock\nwait 1\ntap btnok\nwait 1\ntap playercar09");

        Start();
        Run(ToCars);

        Assert.Equal(0, At("playercar09").position.x);
        Assert.Equal("5000", Text("totalpoints"));
        Assert.Equal("no", CommonFunctions.getGameDictionaryData("playercar09locked"));
        Assert.Contains("scene loading", Run("tap playercar09"));
    }

    [Fact]
    public void Level16UnlockedByClearingLevel15IsStillUnlockedAfterARestart()
    {
        // Clearing level15 adds its 8000 win points to the seeded 700, giving the 8700 checked
        // after the restart.
        Reached(15, "TotalScore=700");
        Start();
        Run("load levelselection\nwait 2\ntap level15\nwait 1\ntap playercar00\nwait 8");
        CrossTheFinish();

        Start();
        Run("load levelselection\nwait 2");

        Assert.Equal(0.3, At("level16").localScale.x, 3);
        Assert.Equal(14, At("lock").position.y);
        Assert.Equal((700 + 8000).ToString(), Text("totalpoints"));
        Assert.Contains("scene carselection", Run("tap level16"));
    }
}
