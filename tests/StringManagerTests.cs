/*
 * Tests the string table: expanding "/KEY/default" strings from the HD table, and drawing
 * commodity and colony names for new games from it.
 */
using Xunit;

public class StringManagerTests
{
    [Fact]
    public void ExpandString()
    {
        StringManager.LoadLanguage("HD/");
        // A known key gives the table's text, not the default "Rank"; strings without a leading
        // slash, markup included, pass through unchanged.
        Assert.Equal("Captain", StringManager.ExpandString("/SCORE_RANK_07/Rank"));
        Assert.Equal("Already Purchased Item.", StringManager.ExpandString("/ALREADY_PURCHASED/Already Purchased Item."));
        Assert.Equal("hello", StringManager.ExpandString("hello"));
        Assert.Equal("<red>-5</red>", StringManager.ExpandString("<red>-5</red>"));
    }

    [Fact]
    public void NewGamesDrawTheirNamesFromTheTable()
    {
        StringManager.LoadLanguage("HD/");
        string[] pool = StringManager.GetArrayOfStrings("COMMODITY_NAME_");
        Assert.True(pool.Length > 3);
        // Two InitGame calls after one seed must draw different commodity names, all from the
        // COMMODITY_NAME_ pool, and three distinct colony names.
        UnityEngine.Random.InitState(1);
        GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
        string first = string.Join(",", GameStateCS.commoditiesNames);
        GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
        Assert.NotEqual(first, string.Join(",", GameStateCS.commoditiesNames));
        Assert.All(GameStateCS.commoditiesNames, name => Assert.Contains(name, pool));
        Assert.Equal(3, new System.Collections.Generic.HashSet<string>(GameStateCS.locationNames).Count);
    }
}
