/*
 * Saves a new game, changes the market with addComodities and calculatePrices, then loads it, and
 * expects every price and quantity at every location back as saved.
 */
using Xunit;

public class SaveTests
{
    [Fact]
    public void LoadGameRestoresEveryPriceAndQuantity()
    {
        Game.NewPrefs();
        StringManager.LoadLanguage("HD/");
        GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
        int[,] prices = (int[,])GameStateCS.commoditiesPriceLocatoinMatrix.Clone();
        int[,] quantities = (int[,])GameStateCS.commoditiesQuantitiesLocatoinMatrix.Clone();
        GameStateCS.SaveGame();
        GameStateCS.addComodities();
        GameStateCS.calculatePrices();
        GameStateCS.LoadGame();
        Assert.Equal(prices, GameStateCS.commoditiesPriceLocatoinMatrix);
        Assert.Equal(quantities, GameStateCS.commoditiesQuantitiesLocatoinMatrix);
    }
}
