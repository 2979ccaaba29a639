using System;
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
    public static string prefs;

    public static void Start(GameType.GameTypes product = GameType.GameTypes.StarShipping, bool newPrefs = true)
    {
        typeof(GameType).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        if (newPrefs)
            prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        PlayerPrefs.file = prefs;
        UnityEngine.Random.InitState(1);
        Player.Load(product);
    }

    public static void Click(string text)
    {
        string button = GUI.drawn.FirstOrDefault(line => Regex.IsMatch(line, @"^\[\d+\] " + Regex.Escape(text) + "$"));
        Assert.True(button != null, "no button " + text + " on the screen:\n" + string.Join("\n", GUI.drawn));
        Player.Do(button.Substring(1, button.IndexOf(']') - 1));
    }

    public static bool Shows(string text)
    {
        return GUI.drawn.Any(line => line.Contains(text));
    }

    public static void ToHangar()
    {
        Click("(TransparantButton)");
        Click("New Game");
        Click("Play");
        Click("Embark");
    }
}
