using System;
using System.Globalization;
using UnityEngine;

namespace MinisRun.Player
{
    // The Unity player's part: starts the game, runs frames, passes taps and keys to it and prints
    // what the screen shows. Commands, one a line: wait <seconds>, tap <path>, key <KeyCode>,
    // screen, quit.
    public static class Program
    {
        public static int Main()
        {
            PlayerLoop.Tick();
            Console.WriteLine("MinisRun started");
            string line;
            while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                string argument = parts.Length > 1 ? parts[1].Trim() : "";
                switch (parts[0])
                {
                    case "wait":
                        Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                        PlayerLoop.Tick();
                        break;
                    case "screen":
                        Screen();
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + parts[0]);
                        break;
                }
            }
            return 0;
        }

        static void Wait(float seconds)
        {
            for (int frames = Math.Max(1, (int)Math.Round(seconds / PlayerLoop.FrameTime)); frames > 0 && !PlayerLoop.QuitRequested; frames--)
                PlayerLoop.Tick();
        }

        static void Screen()
        {
            foreach (GameObject root in PlayerLoop.Roots)
                if (root.activeInHierarchy)
                    Console.WriteLine(root.name);
        }
    }
}
