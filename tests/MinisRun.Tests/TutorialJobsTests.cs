using System;
using System.IO;
using System.Linq;
using Selrolor.MinisRun;
using UnityEngine;
using Entitas;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class TutorialJobsTests
    {
        public TutorialJobsTests()
        {
            Game.FreshData();
        }


        // Job 33: a step of the shipped OutgameTutorialStepsSO becomes the active step when its
        // enable trigger fires, and ends when its disable trigger fires; both are saved. The
        // triggers are set by hand: no system sets TimeToPlay or ScreenOpened triggers.
        [Fact]
        public void AnOutgameStepStartsOnItsEnableTriggerEndsOnItsDisableTriggerAndIsSaved()
        {
            GameStart.Run();
            RunFor(3f);
            StateContext state = Contexts.sharedInstance.state;
            TutorialBaseStep step = SettingsService.OutgameTutorialStepsSO.Steps.First(s => s.Id == "SelectCharacter");

            step.EnableTrigger.IsTriggered = true;
            state.CreateEntity().isTutorialTriggerTriggered = true;
            PlayerLoop.Tick();

            Assert.Same(step, state.tutorialEntity.tutorialActiveStep.Step);
            Assert.True(TutorialHelpers.IsTutorialActive());
            Assert.Contains("\"Progress\":0", state.GetEntitiesWithName("TutorialProgress").SingleEntity().stringData.Value);

            step.DisableTrigger.IsTriggered = true;
            state.CreateEntity().isTutorialTriggerTriggered = true;
            PlayerLoop.Tick();

            Assert.False(state.tutorialEntity.hasTutorialActiveStep);
            Assert.Contains("{\"GroupId\":\"SelectCharacter\",\"Progress\":1}", state.GetEntitiesWithName("TutorialProgress").SingleEntity().stringData.Value);
        }
    }
}
