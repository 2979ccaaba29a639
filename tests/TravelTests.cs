/*
 * Drives trips from the hangar through the map, the travel screen and the market. Game.Travel
 * forces the event a trip meets, so each event's screen and outcome can be checked one at a time.
 * Encounters also get their enemy type set by hand before the trip runs. Other tests call travelTo
 * directly for the fuel limit, push the hull below zero for death, and trade at the market.
 */
using UnityEngine;
using Xunit;
using E = GameStateCS.GameEventType;

public class TravelTests
{
    // Continue on the travel screen until the event that travel met shows.
    static void Fly()
    {
        // Stops once the travel text or its Continue button is gone; the final call with no input
        // gives the game one more turn before the test looks.
        while (Game.Shows("Traveling...") && Game.HasButton("Continue"))
            Game.Click("Continue");
        Player.Do("");
    }

    [Fact]
    public void MapChoosesStaysGreysAndRentsDrones()
    {
        Game.Start();
        Game.ToHangar();
        Game.Click("Travel");
        // Choosing home offers Stay, which goes straight back to the hangar.
        Game.Click(GameStateCS.homeName);
        Game.Click("Stay at " + GameStateCS.homeName);
        Assert.True(Game.HasButton("Repair"));
        Game.Click("Travel");
        Game.Click(GameStateCS.locationNames[1]);
        Assert.True(Game.HasButton("Travel to " + GameStateCS.locationNames[1]));
        // 2 drones cost 200 from cash 1000; opening the drones window again and answering No
        // thanks leaves cash at 800.
        Game.Click("(DronesButton)");
        Assert.True(Game.Shows("Setting Course To"));
        Game.Slide(2);
        Game.Click("Rent 2 drones for‡200");
        Assert.Equal(2, GameStateCS.escorts);
        Assert.Equal(800, Game.Ship.cash);
        Game.Click("(DronesButton)");
        Game.Click("No thanks...");
        Assert.Equal(800, Game.Ship.cash);
        Assert.True(Game.HasButton("Travel to " + GameStateCS.locationNames[1]));
        // At GameTime 650, colony 1 is still shown but is no longer a button, and a grey planet
        // image is drawn.
        GameStateCS.GameTime = 650;
        Player.Do("");
        Assert.True(Game.Shows(GameStateCS.locationNames[1]));
        Assert.False(Game.HasButton(GameStateCS.locationNames[1]));
        Assert.True(Game.Shows("<HD/map/Planet1_Gray>"));
        Game.Click("(customStyles[23])");
        Assert.True(Game.HasButton("Refuel"));
    }

    [Fact]
    public void EachEventShowsItsScreenThenArrivesOrReturnsToTheMap()
    {
        // Each entry holds an event, text on its screen, and whether the trip ends at the
        // destination (true) or back on the map.
        var events = new[]
        {
            (E.noEvent, "Arrived at destination.", true),
            (E.turbulance, "Space Turbulence", true),
            (E.wreckage, "Ship Wreckage", true),
            (E.planetoid, "Rare Commet", true),
            (E.noTravelTime, "You reached your destination in ", true),
            (E.debris, "Hull -", true),
            (E.differentPort, "You reached another destination!", false),
            (E.asteroids, "Closed Port", false),
            (E.takeOffProblems, "Launch Failure!", false),
        };
        foreach (var (eventType, shown, arrives) in events)
        {
            Game.Start();
            Game.ToHangar();
            Game.Travel(0, eventType);
            Fly();
            Assert.True(Game.Shows(shown), eventType + " shows " + shown);
            // noEvent goes straight to arrival; every other event needs one Continue past its own
            // screen.
            if (eventType != E.noEvent)
                Game.Click("Continue");
            Assert.True(arrives ? Game.Shows("Arrived at destination.") : Game.Shows("Where to, Captain?"), eventType.ToString());
            if (arrives)
            {
                // Travel always picks colony 0, so arriving puts the player there, and Continue
                // opens its market.
                Assert.Equal(0, GameStateCS.currentLocation);
                Game.Click("Continue");
                Assert.True(Game.HasButton("Sell") || Game.HasButton("Buy"));
            }
        }
        // The last case, a failed launch, leaves the player at location 3, the one travelTo still
        // reaches when out of fuel below.
        Assert.Equal(3, GameStateCS.currentLocation);
    }

    [Fact]
    public void EncounterFightFleePayUpAndSacrifice()
    {
        var choices = new[]
        {
            (GameStateCS.GameEventEnemy.EnemyType.Pirates, "Fight"),
            (GameStateCS.GameEventEnemy.EnemyType.Monster1, "Flee"),
            (GameStateCS.GameEventEnemy.EnemyType.Competitor, "Pay Up"),
            (GameStateCS.GameEventEnemy.EnemyType.Monster2, "Sacrifice"),
        };
        foreach (var (enemy, choice) in choices)
        {
            Game.Start();
            Game.ToHangar();
            // Strength 30 gives every choice the same ship. The encounter is taken from
            // travelEvent before Fly so its enemy can be set in time.
            GameStateCS.playerShip.shipStrength = 30;
            Game.Travel(0, E.enemy);
            GameStateCS.GameEventEnemy encounter = (GameStateCS.GameEventEnemy)GameStateCS.travelEvent;
            encounter.enemyType = enemy;
            Fly();
            Assert.True(Game.Shows(encounter.EnemyName()));
            Game.Click(choice);
            Assert.NotNull(encounter.outcome);
            // The first line of the chosen outcome's text must be on screen.
            Assert.True(Game.Shows(encounter.OutcomeText(encounter.outcome).Split('\n')[0]));
            Game.Click("Continue");
            Assert.True(Game.Shows("Arrived at destination."), choice);
            if (choice == "Fight")
                Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.pirates]);
        }
    }

    [Fact]
    public void OutOfFuelOnlyHomeCanBeReached()
    {
        Game.Start();
        Game.ToHangar();
        // Direct calls at GameTime 700: colony 1 is refused, with place and time left unchanged.
        // Location 3 is reached, leaving 2 units of the day and no time for more.
        GameStateCS.currentLocation = 0;
        GameStateCS.GameTime = 700;
        Assert.False(GameStateCS.travelTo(1, GameStateCS.defaultTravelTime(1)));
        Assert.Equal(0, GameStateCS.currentLocation);
        Assert.Equal(700, GameStateCS.GameTime);
        Assert.True(GameStateCS.travelTo(3, GameStateCS.defaultTravelTime(3)));
        Assert.Equal(3, GameStateCS.currentLocation);
        Assert.Equal(2, GameStateCS.timeLeftUntilEndOfDay());
        Assert.False(GameStateCS.stilTime());
    }

    [Fact]
    public void DeathWhenTheHullFallsBelowZero()
    {
        Game.Start();
        Game.ToHangar();
        Game.Travel(0, E.debris);
        Fly();
        // A hull below zero when the debris screen is left ends the game with "You died." and +1
        // chips.
        Game.Ship.shipHealth = -1;
        Game.Click("Continue");
        Assert.True(Game.Shows("You died."));
        Assert.True(Game.Shows("+1"));
    }

    [Fact]
    public void MarketBuysAndSellsEachCommodityAndSellsOut()
    {
        Game.Start();
        Game.ToHangar();
        Game.Travel(0, E.noEvent);
        Fly();
        Game.Click("Continue");
        Game.Ship.cash = 10000;
        // For each of the three commodities at colony 0: buy 2 at its price, then sell 1 back at
        // the same price. Cash ends down one price, one unit is held and stock is down one.
        for (int i = 0; i < 3; i++)
        {
            int cash = Game.Ship.cash;
            int price = GameStateCS.commoditiesPriceLocatoinMatrix[0, i];
            int stock = GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, i];
            Game.Click("Buy", i);
            Game.Slide(2);
            Assert.True(Game.Shows("Buy 2 " + GameStateCS.commoditiesNames[i] + " for ‡" + 2 * price));
            // The customStyles[10] button confirms the trade.
            Game.Click("(customStyles[10])");
            Assert.Equal(cash - 2 * price, Game.Ship.cash);
            Assert.Equal(2, GameStateCS.inventoryCommodities[i]);
            Assert.Equal(stock - 2, GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, i]);
            Game.Click("Sell", i);
            Game.Slide(1);
            Game.Click("(customStyles[10])");
            Assert.Equal(cash - price, Game.Ship.cash);
            Assert.Equal(1, GameStateCS.inventoryCommodities[i]);
            Assert.Equal(stock - 1, GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, i]);
        }
        // Zero stock shows Sold Out and earns sellot.
        GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 2] = 0;
        Player.Do("");
        Assert.True(Game.Shows("Sold Out"));
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.sellot]);
    }
}
