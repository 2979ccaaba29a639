using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the player does: the scene, Start, frames of OnGUI, clicks by a button's text.
static class Game
{
    /// <summary>
    /// Path of the running test's prefs file, kept so Start(newPrefs: false) reopens it. Tests
    /// share this and other static state, so parallel runs are disabled.
    /// </summary>
    public static string prefs;
    /// <summary>
    /// Taken once, before any test alters the chances, so Start can undo what Travel writes.
    /// </summary>
    static readonly int[] eventChances = (int[])GameStateCS.eventChances.Clone();

    public static void Start(GameType.GameTypes product = GameType.GameTypes.StarShipping, bool newPrefs = true)
    {
        // GameType's private static instance is cleared so the next Player.Load builds it again
        // for the product given.
        typeof(GameType).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        if (newPrefs)
            NewPrefs();
        PlayerPrefs.file = prefs;
        GameStateCS.eventChances = (int[])eventChances.Clone();
        GameStateCS.escorts = 0;
        // A fixed seed makes news, prices and events repeat from run to run.
        UnityEngine.Random.InitState(1);
        Player.Load(product);
    }

    // A PlayerPrefs file of the test's own.
    public static void NewPrefs()
    {
        prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        PlayerPrefs.file = prefs;
    }

    static IEnumerable<string> Buttons(string text)
    {
        // Lines are drawn as "[n] text"; the whole line must match, so "Back" doesn't match "Back
        // to Hangar", and the text is escaped for ‡, ? and %.
        return GUI.drawn.Where(line => Regex.IsMatch(line, @"^\[\d+\] " + Regex.Escape(text) + "$"));
    }

    // Clicks the nth button of that text; false once the game has ended.
    public static bool Click(string text, int nth = 0)
    {
        string button = Buttons(text).Skip(nth).FirstOrDefault();
        Assert.True(button != null, "no button " + text + " on the screen:\n" + string.Join("\n", GUI.drawn));
        // Sends the number between the brackets, as "12" for "[12] Play".
        return Player.Do(button.Substring(1, button.IndexOf(']') - 1));
    }

    public static void Slide(int value)
    {
        Player.Do("s " + value);
    }

    public static bool HasButton(string text)
    {
        return Buttons(text).Any();
    }

    public static GameStateCS.PlayerShip Ship
    {
        get { return GameStateCS.playerShip; }
    }

    // What the game logged while the action ran.
    public static string Logged(Action action)
    {
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so a failing action doesn't leave the error stream captured.
            Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
        }
        return log.ToString();
    }

    public static bool Shows(string text)
    {
        return GUI.drawn.Any(line => line.Contains(text));
    }

    // From the hangar at the start of a day to the travel screen, with the event that travel will meet.
    public static void Travel(int colony, GameStateCS.GameEventType eventType)
    {
        // Only the chosen event has a chance; lastEvent is set to last, a value no event type
        // takes.
        GameStateCS.eventChances = new int[(int)GameStateCS.GameEventType.last];
        GameStateCS.eventChances[(int)eventType] = 1;
        typeof(GameStateCS.GameEventFactory).GetField("lastEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, GameStateCS.GameEventType.last);
        Click("Travel");
        Click(GameStateCS.locationNames[colony]);
        Click("Travel to " + GameStateCS.locationNames[colony]);
    }

    public static void ToHangar()
    {
        Click("(TransparantButton)");
        Click("New Game");
        Click("Play");
        Click("Embark");
    }
}
