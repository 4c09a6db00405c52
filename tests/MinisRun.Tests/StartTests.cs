using System;
using System.IO;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Game.FreshData();
        }


        static void Tap(Component screen, string button)
        {
            screen.transform.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            PlayerLoop.Tick();
        }


        static void Restart()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
        }

        [Fact]
        public void AFreshStartGoesThroughTheFirstLaunchScreensAndTheIntroRunToTheHomeScreen()
        {
            GameStart.Run();

            PassAgeGate();
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(1);
            Tap(RunUntilShown<GDPRSelectionScreen>(5f), "selectedButton");

            // The intro run, ended from the debug panel; its result screen shows its buttons and
            // its home button leads home.
            RunUntilShown<IngameHUD>(5f);
            SROptions.Current.FinishEndless();
            EndlessWinScreen result = RunUntilShown<EndlessWinScreen>(5f);
            RunFor(2f);
            Tap(result, "replayButton");

            Assert.Same(RunUntilShown<HomeScreen>(5f), Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Null(UnityEngine.Object.FindObjectOfType<InitialStartScene>());

            // The intro run was counted, so the next start on the same data goes straight home.
            Restart();
            Assert.Same(RunUntilShown<HomeScreen>(5f), Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Null(UnityEngine.Object.FindObjectOfType<AgeGateScreen>());
            Assert.Null(UnityEngine.Object.FindObjectOfType<IngameHUD>());
        }
    }
}
