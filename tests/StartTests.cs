/*
 * Checks the start screen and the way into the hangar, once for the default product and once for
 * each product with its own string table.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartScreenToHangar()
    {
        Game.Start();
        // The first frame draws only a button with empty text and the transparent button, numbered
        // 0 and 1 as Click expects.
        Assert.Equal(new[] { "[0] ", "[1] (TransparantButton)" }, GUI.drawn);
        Game.Click("(TransparantButton)");
        Assert.True(Game.Shows("[4] New Game"));
        Game.Click("New Game");
        Game.Click("Play");
        Game.Click("Embark");
        foreach (string button in new[] { "Repair", "Bank", "Travel", "Shop" })
            Assert.True(Game.Shows("] " + button), button);
    }

    [Theory]
    [InlineData(GameType.GameTypes.StarShipping, "Emperor of Trade")]
    [InlineData(GameType.GameTypes.PizzaShipping, "Pizza Emperor")]
    [InlineData(GameType.GameTypes.Office, "Chairman")]
    [InlineData(GameType.GameTypes.DoodleShipping, "Doodle Legend")]
    public void EachProductReachesTheHangarWithItsOwnTable(GameType.GameTypes product, string topRank)
    {
        Game.Start(product);
        Game.ToHangar();
        Assert.True(Game.Shows("] Shop"));
        // Keys sort by ordinal, so index 14 is the fifteenth SCORE_RANK_ key of each product's
        // table; the first colony's name comes from the LOCATION_NAME_ pool.
        Assert.Equal(topRank, StringManager.GetArrayOfStrings("SCORE_RANK_")[14]);
        Assert.Contains(GameStateCS.locationNames[0], StringManager.GetArrayOfStrings("LOCATION_NAME_"));
    }
}
