/*
 * Starts the game from command-line options and then drives it from standard input. Start sets the
 * screen size, the data folder, the server address and a fixed random seed, then registers the
 * scenes and loads the first one. Main passes each typed line to Command and prints the listing it
 * returns. Every command ends in the same listing of scene, frame, game state, drawn controls and
 * GUITexts. A start error exits with code 2; a bad command prints its error with the listing; quit
 * or end of input exits with 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace DriveZombies.Host
{
    // The start: builds the first scene, then plays the game from typed commands, one a line.
    public static class Game
    {
        /// <summary>
        /// The default --server value, which Start hands to UserPrefs.URL.
        /// </summary>
        public const string LocalServer = "http://127.0.0.1:8305/client/controllerPage.aspx";

        public static void Start(params string[] args)
        {
            string scene = "MainMenu";
            string server = LocalServer;
            string data = "playerdata";
            string screen = "800x480";
            // Options come in name and value pairs. The loop stops when no value follows, so a
            // lone trailing option is ignored. For example, "--scene StageEnd --screen 1024x600"
            // sets two values and keeps the defaults for data and server. Any other name throws,
            // and Main turns that into exit code 2.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--scene") scene = args[i + 1];
                else if (args[i] == "--server") server = args[i + 1];
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--screen") screen = args[i + 1];
                else throw new ArgumentException("unknown option " + args[i]);
            }
            // The screen text must be WIDTHxHEIGHT: "800x480" gives 800 and 480, while a value
            // without an x throws here and ends the start.
            string[] size = screen.Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
            Application.persistentDataPath = data;
            UserPrefs.URL = server;
            // The seed is fixed at 7 and set before any scene is built.
            UnityEngine.Random.seed = 7;
            // Register must run before Load because the scene table is empty until then; it also
            // records the first scene so that its Profile call adds UserPrefs.
            Scenes.Register(scene);
            PlayerLoop.Load(scene);
            // One frame runs here, so the listing Main prints first comes after a drawn frame.
            PlayerLoop.Frame();
        }

        // Runs one command and answers the listing it leaves on screen; null for quit.
        public static string Command(string line)
        {
            // Words are split on spaces with the empty ones dropped, so a blank line runs nothing
            // and just lists the screen.
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Listing();
            switch (words[0])
            {
                case "quit":
                    return null;
                case "show":
                    break;
                case "wait":
                    // "wait N" runs N frames; a missing or non-numeric N throws, and Main reports
                    // a bad command.
                    PlayerLoop.Frames(int.Parse(words[1]));
                    break;
                case "tilt":
                    // tilt runs one frame, not the two that Input runs.
                    PlayerLoop.Tilt(Number(words[1]), Number(words[2]));
                    PlayerLoop.Frame();
                    break;
                case "click":
                    PlayerLoop.Click(int.Parse(words[1]));
                    Input();
                    break;
                case "type":
                    // The text is the rest of the line after the control number, spaces included:
                    // "type 3 hello big world" sends "hello big world" to control 3, and "type 3"
                    // sends an empty string.
                    PlayerLoop.Type(int.Parse(words[1]), line.Trim().Split(new[] { ' ' }, 3).Length > 2 ? line.Trim().Split(new[] { ' ' }, 3)[2] : "");
                    Input();
                    break;
                case "key":
                    // Key names are matched against KeyCode with case ignored; an unknown name
                    // throws.
                    PlayerLoop.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    Input();
                    break;
                case "touch":
                    PlayerLoop.Touch(Number(words[1]), Number(words[2]));
                    Input();
                    break;
                case "mouse":
                    // mouse takes a button number, then the x and y of the position.
                    PlayerLoop.Mouse(int.Parse(words[1]), Number(words[2]), Number(words[3]));
                    Input();
                    break;
                default:
                    // An unknown word does not throw; it comes back as a message with the listing.
                    return "unknown command: " + words[0] + "\n" + Listing();
            }
            return Listing();
        }

        // A frame takes the input; one more shows the screen it leads to.
        static void Input()
        {
            PlayerLoop.Frame();
            PlayerLoop.Frame();
        }

        static float Number(string text)
        {
            // The invariant culture makes "0.5" parse the same under any machine locale.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string Listing()
        {
            StringBuilder listing = new StringBuilder();
            listing.Append("-- scene " + PlayerLoop.sceneName + " frame " + PlayerLoop.frame + " state " + GameState.gameState);
            // The end state is listed only once the game is over.
            if (GameState.gameState == GameStatus.GameOver)
                listing.Append(" end " + GameState.endState);
            listing.Append('\n');
            // Controls print through GUIControl.ToString in the order they were drawn, followed by
            // each GUIText; newlines and tabs are escaped so each entry stays on one line.
            foreach (GUIControl control in PlayerLoop.controls)
                listing.Append(control).Append('\n');
            foreach (GUIText text in PlayerLoop.texts)
                listing.Append("GUIText " + text.name + ": \"" + text.text.Replace("\n", "\\n").Replace("\t", "\\t") + "\"\n");
            return listing.ToString();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Game.Start(args);
            }
            catch (Exception e)
            {
                // A start error prints only its message and exits with 2 before any listing.
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            Console.Write(Game.Listing());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string listing;
                try
                {
                    listing = Game.Command(line);
                }
                catch (Exception e)
                {
                    // A command that throws, such as one with a bad number or a missing word, does
                    // not end the loop; its error is printed with the current listing.
                    listing = "bad command: " + line + " (" + e.Message + ")\n" + Game.Listing();
                }
                // Only quit returns null, which ends the loop with exit code 0.
                if (listing == null)
                    break;
                Console.Write(listing);
            }
            return 0;
        }
    }
}
