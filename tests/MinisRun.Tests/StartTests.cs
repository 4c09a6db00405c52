using System;
using System.IO;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace MinisRun.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
        }

        // A screen shown during a frame can be tapped from the next one on.
        static T RunUntilShown<T>(float seconds) where T : BaseDialog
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

        static void Tap(Component screen, string button)
        {
            screen.transform.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            PlayerLoop.Tick();
        }

        [Fact]
        public void AFreshStartGoesThroughTheFirstLaunchScreensToTheHomeScreen()
        {
            GameStart.Run();

            RunUntilShown<AgeGateScreen>(5f).OnOkClicked();
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(1);
            Tap(RunUntilShown<GDPRSelectionScreen>(5f), "selectedButton");

            // The intro plays over the first run, which ends when the hero, never told to jump,
            // runs out of stamina; its result screen leads home.
            Tap(RunUntilShown<EndlessWinScreen>(180f), "replayButton");

            Assert.Same(RunUntilShown<HomeScreen>(5f), Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Null(UnityEngine.Object.FindObjectOfType<InitialStartScene>());
        }
    }
}
