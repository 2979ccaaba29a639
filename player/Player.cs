// The player: does the Unity player's part. Builds the scene's objects, runs frames of 1/30 s, prints each new
// screen as text and reads one command a line: a button's number clicks it, "s N" sets the next slider to N,
// an empty line lets a second pass, "q" or the end of input quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Player
{
    static GameObject gui;
    static bool quit;
    static string shown;

    static Player()
    {
        // Lets a quit raised inside the game end the loop: once quit is set, the next Do stops
        // without running more frames.
        Application.quitting += () => quit = true;
    }

    // The scene: guiObject with GameType and GuiCS, MusicObj with an AudioSource; then Start.
    public static void Load(GameType.GameTypes product)
    {
        // A fixed 960x640 screen makes every Screen.width/height fraction in the GUI give the same
        // rectangles on every run.
        Screen.width = 960;
        Screen.height = 640;
        Time.time = 0;
        quit = false;
        new GameObject("MusicObj").AddComponent<AudioSource>();
        gui = new GameObject("guiObject");
        gui.AddComponent<GameType>().gameType = product;
        GuiCS guiCS = gui.AddComponent<GuiCS>();
        guiCS.spaceSkin = Skin();
        guiCS.spaceSkinHD = Skin();
        guiCS.officeSkin = Skin();
        guiCS.officeSkinHD = Skin();
        guiCS.pizzaSkin = Skin();
        guiCS.pizzaSkinHD = Skin();
        guiCS.doodleSkin = Skin();
        guiCS.doodleSkinHD = Skin();
        guiCS.MusicMenu = new AudioClip { name = "MusicMenu" };
        guiCS.MusicTravel = new AudioClip { name = "MusicTravel" };
        guiCS.MusicBattle = new AudioClip { name = "MusicBattle" };
        // Start has to run before the first Frame, so OnGUI finds the scene already set up.
        gui.SendMessage("Start");
        Frame();
    }

    // A placeholder skin: blank custom styles up to the highest index the game uses.
    static GUISkin Skin()
    {
        GUISkin skin = new GUISkin();
        // 86 styles cover customStyles indices 0 to 85; each style is named after its index.
        skin.customStyles = new GUIStyle[86];
        for (int i = 0; i < skin.customStyles.Length; i++)
            skin.customStyles[i] = "customStyles[" + i + "]";
        return skin;
    }

    static void Frame()
    {
        // Every frame advances game time by 1/30 s, so the 30 frames of an empty line make one
        // second.
        Time.deltaTime = 1f / 30;
        Time.time += Time.deltaTime;
        GUI.BeginFrame();
        gui.SendMessage("OnGUI");
    }

    // Carries out one command; false once the game is to end.
    public static bool Do(string command)
    {
        // A command runs two frames by default; an empty line runs 30.
        int frames = 2, number;
        float value;
        // Once quit is set, every later command only quits.
        if (command == "q" || quit)
            quit = true;
        else if (command == string.Empty)
            frames = 30;
        else if (command.StartsWith("s ") && float.TryParse(command.Substring(2), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            GUI.slider = value;
        else if (int.TryParse(command, out number))
            GUI.click = number;
        for (int i = 0; i < frames && !quit; i++)
            Frame();
        if (quit)
            gui.SendMessage("OnApplicationQuit");
        return !quit;
    }

    static void Print()
    {
        // Prints only when the drawn text differs from the last screen printed, so unchanged
        // frames print nothing.
        string screen = string.Join("\n", GUI.drawn);
        if (screen == shown)
            return;
        shown = screen;
        Console.WriteLine("----");
        Console.WriteLine(screen);
    }

    static void Main(string[] args)
    {
        GameType.GameTypes product = GameType.GameTypes.StarShipping;
        // Without --seed each run gets a different seed, so runs can't be repeated.
        int seed = Environment.TickCount;
        PlayerPrefs.file = Path.GetFullPath("StarShipping.prefs");
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--editor": Application.isEditor = true; break;
                // Options with a value read the next argument; a missing value throws.
                case "--seed": seed = int.Parse(args[++i]); break;
                case "--prefs": PlayerPrefs.file = Path.GetFullPath(args[++i]); break;
                case "--product": product = Enum.Parse<GameType.GameTypes>(args[++i]); break;
                default: Console.Error.WriteLine("options: --seed N, --prefs FILE, --product NAME, --editor"); return;
            }
        }
        UnityEngine.Random.InitState(seed);
        Load(product);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line.Trim()))
            Print();
        // At end of input Do("q") still sends OnApplicationQuit. When Do itself returned false,
        // that message was already sent.
        if (line == null)
            Do("q");
    }
}
