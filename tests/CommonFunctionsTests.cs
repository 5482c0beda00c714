/*
 * Checks CommonFunctions' lane offsets per environment, level-number parsing and saved game
 * dictionary through its own static calls; the constructor calls Start, and xUnit builds a new
 * instance for each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that CommonFunctions' jobs rest on, through its own calls.</summary>
public class CommonFunctionsTests : Game
{
    public CommonFunctionsTests()
    {
        Start();
    }

    [Theory]
    [InlineData("city", "2.5 6.74 -2.5 -6.74 0")]
    [InlineData("bridge", "2.2 -2.2 0")]
    [InlineData("dry", "2.78 -2.78 0")]
    [InlineData("snow", "5.2 0 -5.2 0")]
    [InlineData("jungle", "5.2 0 -5.2 0")]
    [InlineData("desert", "0")]
    public void LaneOffsetsFollowTheEnvironmentAndAreCentredPastItsLanes(string env, string lanes)
    {
        carselection.selectedEnv = env;
        float[] expected = lanes.Split(' ').Select(float.Parse).ToArray();

        // Lane n is checked against the nth value: for city, lanes 0 to 4 give 2.5, 6.74, -2.5,
        // -6.74 and 0.
        Assert.Equal(expected, expected.Select((_, lane) => CommonFunctions.getVehiclePos(lane)));
    }

    [Fact]
    public void LevelNumberIsTheNumberAfterThePrefixAndABadNameFails()
    {
        // The second argument is the prefix length: 5 skips "level" in level12, leaving 12, and 9
        // skips "playercar".
        Assert.Equal(12, CommonFunctions.getLevelNumber("level12", 5));
        Assert.Equal(9, CommonFunctions.getLevelNumber("playercar09", 9));
        Assert.Throws<FormatException>(() => CommonFunctions.getLevelNumber("levelx", 5));
    }

    [Fact]
    public void ChangeGameDictionaryReplacesAKeyAddsANewOneAndSavesBoth()
    {
        CommonFunctions.changeGameDictionary("level2_locked", "no");
        CommonFunctions.changeGameDictionary("level17_locked", "no");

        Assert.Equal("no", CommonFunctions.getGameDictionaryData("level2_locked"));
        Assert.Equal("no", CommonFunctions.getGameDictionaryData("level17_locked"));
        Assert.Equal("no", PlayerPrefs.GetString("level2_locked"));
        Assert.Equal("no", PlayerPrefs.GetString("level17_locked"));
    }
}
