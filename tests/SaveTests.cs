/*
 * Checks that a fresh data folder loads as a zeroed SaveData with no settings. A SaveGame call
 * must then write savefile.json and read back the values given.
 */
using Xunit;

public class SaveTests
{
    [Fact]
    public void CareerTotalsRoundTripThroughTheSaveFile()
    {
        Env.Fresh();
        SaveData empty = SaveSystem.LoadGame();
        Assert.Equal(0, empty.killCount);
        Assert.False(empty.s_encounter);
        // With no file, career data loads as zeroes and false, but settings load as null, so
        // callers must check for null.
        Assert.Null(SaveSystemSettings.LoadSettings());

        // The checked fields show where some arguments go: kills first, deaths second, level
        // third, and set ID, coinage and the encounter flag last.
        SaveSystem.SaveGame(12, 3, 7.5f, 4, 2, 310.5f, 31, 1, 2, 3, 88.25f, 4242, 17, true);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Env.Data, "savefile.json")));
        SaveData d = SaveSystem.LoadGame();
        Assert.Equal(12, d.killCount);
        Assert.Equal(3, d.totalPlayerDeaths);
        Assert.Equal(7.5f, d.s_totalLevel);
        Assert.Equal(310.5f, d.s_totalExpPicked);
        Assert.Equal(2, d.s_totalMinutesAlive);
        Assert.Equal(88.25f, d.s_totalTravelDistance);
        Assert.Equal(4242, d.s_playerSetID);
        Assert.Equal(17, d.s_coinage);
        Assert.True(d.s_encounter);
    }
}
