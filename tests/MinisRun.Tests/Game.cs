using System;
using System.IO;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MinisRun.Tests
{
    // How the tests start and run the game: as the player does, on the stand-in's frames.
    static class Game
    {
        // A fresh data folder and a fresh world, with the same random draws each time.
        public static void FreshData()
        {
            UnityEngine.Random.InitState(1);
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
        }

        // A start of the game that goes home after the splash frame.
        public static HomeScreen StartAtHome()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            RunFor(0.5f);
            return Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }

        // A screen shown during a frame can be tapped from the next one on.
        public static T RunUntilShown<T>(float seconds) where T : Component
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
            {
                T screen = UnityEngine.Object.FindObjectOfType<T>();
                PlayerLoop.Tick();
                if (screen != null)
                    return screen;
            }
            throw new Xunit.Sdk.XunitException(typeof(T).Name + " was not shown within " + seconds + " s");
        }

        // The column opens on the "----" placeholder: the down arrow scrolls a year into the middle.
        public static void PassAgeGate()
        {
            AgeGateScreen ageGate = RunUntilShown<AgeGateScreen>(5f);
            ageGate.OnDownArrow();
            RunFor(2f);
            ageGate.OnOkClicked();
        }

        // The log lines that match, printed while the action runs.
        public static System.Collections.Generic.List<string> LogsDuring(Func<string, bool> match, Action action)
        {
            var lines = new System.Collections.Generic.List<string>();
            Application.LogCallback log = (line, stack, type) => { if (match(line)) lines.Add(line); };
            Application.logMessageReceived += log;
            try
            {
                action();
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
            return lines;
        }

        // Runs frames while the condition holds, for at most that long.
        public static void RunWhile(Func<bool> condition, float seconds)
        {
            for (float t = 0; t < seconds && condition(); t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
        }

        public static void RunFor(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
        }
    }
}
