/*
 * Covers the main menu, ship choice, the pause menu, tips, store results and the debug screen,
 * which appears only in the editor. Everything is driven through Game. Music state is read from
 * the MusicObj object's AudioSource. Store answers are fed by writing sb_result into PlayerPrefs,
 * the key the stub store writes after a purchase request, and then letting the game run with no
 * input.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static AudioSource Music()
    {
        return (AudioSource)GameObject.Find("MusicObj").GetComponent("AudioSource");
    }

    [Fact]
    public void MainMenuWebsiteMusicAndQuit()
    {
        Game.Start();
        // The second transparent button on the main menu earns logo; More games leads to a waiting
        // screen that Back leaves.
        Game.Click("(TransparantButton)");
        Game.Click("More games");
        Assert.True(Game.Shows("Opening Website..."));
        Game.Click("Back");
        Game.Click("(TransparantButton)", 1);
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.logo]);
        Game.Click("Back");
        Assert.True(Music().isPlaying);
        // The speaker buttons toggle music: SpeakerOn sets MusicOff to 1 and stops it, and
        // SpeakerOff plays it again.
        Game.Click("<HD/Menu/SpeakerOn>");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOff"));
        Assert.False(Music().isPlaying);
        Game.Click("<HD/Menu/SpeakerOff>");
        Assert.True(Music().isPlaying);
        Game.Click("New Game");
        Assert.True(Game.Shows("Choose Your Ship"));
        Game.Click("Back");
        // Quit makes Click return false as the game ends, and by then the prefs file holds
        // TotalTimePlayed.
        Assert.False(Game.Click("Quit"));
        Assert.Contains("TotalTimePlayed", File.ReadAllText(Game.prefs));
    }

    [Fact]
    public void ShipChoiceRentAndUnpaidChips()
    {
        Game.Start();
        Game.Click("(TransparantButton)");
        Game.Click("New Game");
        foreach (string ship in new[] { "Sparrow", "Moth", "Komodo", "Sparrow MK II", "Warthog", "Mosquito" })
            Assert.True(Game.HasButton(ship), ship);
        // Mosquito offers Buy Chips with 20 chips in hand, and the purchase fails. Renting Moth
        // takes 10 of the 20 and makes it the player's ship.
        Game.Click("Mosquito");
        Assert.True(Game.Shows("A very small, and very fast ship"));
        Game.Click("Buy Chips");
        Assert.True(Game.Shows("Unable to connect to App Store."));
        Game.Click("Ok.");
        Assert.True(Game.HasButton("Buy Chips"));
        Assert.Equal(20, GameStateCS.Credits.credits);
        Game.Click("Moth");
        Game.Click("Rent");
        Assert.Equal(10, GameStateCS.Credits.credits);
        Assert.Equal("Moth", GameStateCS.playerShip.shipName);
        Assert.True(Game.HasButton("Embark"));
    }

    [Fact]
    public void PauseMenuResumeTipsAndLeaderboards()
    {
        Game.Start();
        Game.ToHangar();
        // MenuButton opens the pause menu; Back to Game returns to the hangar.
        Game.Click("(MenuButton)");
        Game.Click("Back to Game");
        Assert.True(Game.HasButton("Repair"));
        Game.Click("(MenuButton)");
        Game.Click("Turn Tips Off");
        Assert.True(Game.HasButton("Turn Tips On"));
        // Leaderboards reaches the platform's leaderboard call, as the log shows.
        Assert.Contains("leaderboards: score", Game.Logged(() => Game.Click("Leaderboards")));
        Game.Click("Main menu");
        // Main menu keeps the game, so Resume Game goes back to the hangar.
        Game.Click("Resume Game");
        Assert.True(Game.HasButton("Repair"));
    }

    [Fact]
    public void TipsComeOnAFirstRunAndStopAfterDisable()
    {
        // A fresh prefs file counts as a first run, so tips show. After Disable Tips, no window is
        // drawn for the rest of the way to the hangar.
        Game.Start();
        Game.Click("(TransparantButton)");
        Game.Click("New Game");
        Assert.True(Game.Shows("Welcome to Star Shipping Inc."));
        Game.Click("OK");
        Assert.True(Game.Shows("To begin playing, you need to choose a ship."));
        Game.Click("Disable Tips");
        Assert.True(Game.HasButton("Enable Tips"));
        Game.Click("OK");
        Assert.False(Game.Shows("window"));
        Game.Click("Play");
        Game.Click("Embark");
        Assert.False(Game.Shows("window"));
    }

    [Fact]
    public void PurchaseResultsReadFromTheStore()
    {
        Game.Start();
        Game.Click("(TransparantButton)");
        // Answers are written into sb_result by hand. 100creds gives 100 chips and clears the key,
        // and HD and FreeToFull set the HD and Full flags to 1. purchaseFailed opens a window that
        // Close shuts.
        PlayerPrefs.SetString("sb_result", "purchaseComplete|100creds");
        Player.Do("");
        Assert.Equal(100, GameStateCS.Credits.credits);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("sb_result"));
        PlayerPrefs.SetString("sb_result", "purchaseComplete|HD");
        Player.Do("");
        PlayerPrefs.SetString("sb_result", "purchaseComplete|FreeToFull");
        Player.Do("");
        Assert.Equal(1, PlayerPrefs.GetInt("HD"));
        Assert.Equal(1, PlayerPrefs.GetInt("Full"));
        PlayerPrefs.SetString("sb_result", "purchaseFailed");
        Player.Do("");
        Assert.True(Game.Shows("Unable to connect to App Store. Please try again later. Note - You must be online to upgrade"));
        Game.Click("Close");
        Assert.False(Game.Shows("window"));
    }

    [Fact]
    public void DebugScreenInTheEditor()
    {
        // isEditor is set only around Start, and the finally puts it back even if Start fails, so
        // later tests don't see an editor.
        Application.isEditor = true;
        try
        {
            Game.Start();
        }
        finally
        {
            Application.isEditor = false;
        }
        Game.Click("(TransparantButton)");
        // After the first tap opens the menu, five taps on the transparent button there bring out
        // Debug.
        for (int i = 0; i < 5; i++)
            Game.Click("(TransparantButton)");
        Game.Click("Debug");
        Assert.True(Game.Shows("str1 = 'hello' str2 = 'hello'"));
        Game.Click("Add credits");
        Assert.Equal(100, GameStateCS.Credits.credits);
        Game.Click("add HD");
        Game.Click("Reset Full");
        Game.Click("First Time Playing");
        Game.Click("Reset Achi");
        Game.Click("Reset High Score");
        // add HD sets HD to 1; after Reset Full, Full reads as the -1 default passed in.
        Assert.Equal(1, PlayerPrefs.GetInt("HD"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Full", -1));
        // Save sets the SaveGame flag to Yes and Reset sets it back to No.
        Game.Click("Save");
        Assert.Equal("Yes", PlayerPrefs.GetString("SaveGame"));
        Game.Click("Reset");
        Assert.Equal("No", PlayerPrefs.GetString("SaveGame"));
        Game.Click("Back");
        Assert.True(Game.HasButton("Debug"));
    }
}
