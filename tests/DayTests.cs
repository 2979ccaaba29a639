/*
 * Plays whole days and game ends through the hangar screens. The first test runs each kind of news
 * through a refuel and checks the next day's time, the interest on debt and new prices. The second
 * ends a game and checks the score screen, chips, the leaderboard score and the save flag. The
 * third quits, restarts on the same prefs file and resumes a saved bank screen.
 */
using UnityEngine;
using Xunit;
using N = GameStateCS.NewsType;

public class DayTests
{
    [Fact]
    public void EachNewsThenFinishRefuelingStartsANewDay()
    {
        // Each entry holds a news type, text expected on screen, and for an upgrade the offer to
        // click: "10" or "25" extra space, priced as price1 or price2.
        var news = new[]
        {
            (N.mutinee, "Mutiny!", ""),
            (N.harborAttack, "Harbor Attack!", ""),
            (N.bandits, "The bandits stole some goods", ""),
            (N.failedBandits, "Failed Bandits", ""),
            (N.noNews, "No news is good news", ""),
            (N.upgrade, "You get an offer to upgrade your ship", "10"),
            (N.upgrade, "You get an offer to upgrade your ship", "25"),
        };
        foreach (var (newsType, shown, offer) in news)
        {
            Game.Start();
            Game.ToHangar();
            // Debt 1000 and GameTime 100 give known starting numbers; the call with no input lets
            // the game see the new time before the Refuel click.
            Game.Ship.debt = 1000;
            GameStateCS.GameTime = 100;
            Player.Do("");
            Game.Click("Refuel");
            Game.Click("Are you sure you're ready to refuel?");
            // The news is replaced and applied by hand, so every type is seen whatever the chances
            // say.
            GameStateCS.todaysNews = GameStateCS.GameNewsFactory.CreateNews(newsType);
            GameStateCS.applyNews();
            Player.Do("");
            Assert.True(Game.Shows(shown), shown);
            if (offer != "")
            {
                GameStateCS.GameNewsUpgrade upgrade = (GameStateCS.GameNewsUpgrade)GameStateCS.todaysNews;
                int cash = Game.Ship.cash, price = offer == "10" ? upgrade.price1 : upgrade.price2;
                Game.Click(offer + " for ‡" + price);
                // Space goes from 50 to 50 plus the offer, e.g. 75 for "25", and cash drops by
                // that offer's price; the offer buttons then go away.
                Assert.Equal(50 + int.Parse(offer), Game.Ship.totalSize);
                Assert.Equal(cash - price, Game.Ship.cash);
                Assert.False(Game.Shows(" for ‡"));
            }
            // Prices are copied before finishing, so the new day's prices can be compared with
            // them.
            int[,] prices = (int[,])GameStateCS.commoditiesPriceLocatoinMatrix.Clone();
            Game.Click("Finish Refueling. Back to Hangar.");
            Assert.True(Game.HasButton("Travel"));
            // The next day starts at GameTime 721, and debt 1000 becomes 1050, 5% interest for the
            // day.
            Assert.Equal(721, GameStateCS.GameTime);
            Assert.Equal(1050, Game.Ship.debt);
            Assert.NotEqual(prices, GameStateCS.commoditiesPriceLocatoinMatrix);
        }
    }

    [Fact]
    public void GameOverScoresRanksAndPaysChips()
    {
        Game.Start();
        Game.ToHangar();
        Game.Ship.cash = 5000;
        // Three days of 720 are past, so End game is offered. The score 4000 is cash 5000 less the
        // start cash of 1000.
        GameStateCS.GameTime = 3 * 720 + 100;
        Player.Do("");
        Game.Click("End game");
        Game.Click("End the game ?");
        foreach (string part in new[] { "Out of fuel packs.", "Total Score: ", "4000", "Cash", "Start Cash", "Your Rank: ", "Trader", "High Score: 4000", "Space Chips Earned: ", "+5" })
            Assert.True(Game.Shows(part), part);
        // 25 chips: the 20 the ship screen shows at the start (see MenuTests) plus the +5 earned.
        Assert.Equal(25, GameStateCS.Credits.credits);
        Assert.Equal(4000, PlatformDependent.score);
        // Once the game is over the save flag reads "No", so Resume Game is missing from the main
        // menu below.
        Assert.Equal("No", PlayerPrefs.GetString("SaveGame"));
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.Finished]);
        Assert.True(GameStateCS.achivements.EarnedAchievements[39 + 8]);
        // Logged catches what Share and Challenge write, showing the score 4000 and the rank
        // Trader reach the platform calls.
        string log = Game.Logged(() =>
        {
            Game.Click("Share");
            Game.Click("Main Menu");
            Game.Click("Challenge A Friend");
        });
        Assert.Contains("share: 4000, Trader", log);
        Assert.Contains("challenge a friend to beat 4000", log);
        Assert.False(Game.HasButton("Resume Game"));
        Game.Click("New Game");
        Assert.True(Game.Shows("Choose Your Ship"));
        Game.Click("Play");
        // Achievement progress from the ended game carries into the next one.
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.Finished]);
        Assert.Equal(5, GameStateCS.achivements.criteriaStanding[(int)Achivements.AchivementType.earnMoreThan1000Credits]);
    }

    [Fact]
    public void ResumeGameAfterARestartReturnsToTheSavedScreenAndState()
    {
        Game.Start();
        Game.ToHangar();
        Game.Click("Bank");
        Game.Click("Deposit");
        Game.Slide(300);
        Game.Click("Deposit ‡300");
        // The deposit saves the game with screen number 10, which the resume below returns to.
        Assert.Equal(10, PlayerPrefs.GetInt("SaveGame_screenName"));
        string[] colonies = (string[])GameStateCS.locationNames.Clone();
        // Do("q") gives false as the game quits; Start with newPrefs false then reloads from the
        // same file, as after a restart.
        Assert.False(Player.Do("q"));
        Game.Start(newPrefs: false);
        Game.Click("(TransparantButton)");
        Game.Click("Resume Game");
        // The 300 deposit shows as ‡294 in the bank. This is the same 2% fee as 500 giving 490 in
        // HangarTests, and cash is 1000 less 300.
        Assert.True(Game.Shows("‡294"));
        Assert.Equal(700, Game.Ship.cash);
        // Equal colony names show they were loaded from the save rather than drawn anew.
        Assert.Equal(colonies, GameStateCS.locationNames);
        Assert.True(Game.HasButton("Deposit"));
    }
}
