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


        // Job 33: on the home screen after two runs, the shipped SelectCharacter step finds the
        // home screen's CharacterButton, highlights it, shows the hand over it and locks the rest;
        // opening the character screen ends the step; once a character is picked, the saved
        // progress keeps the step off after a restart.
        [Fact]
        public void TheSelectCharacterStepPointsAtTheCharacterButtonAndEndsWhenTheCharacterScreenOpens()
        {
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 2);
            HomeScreen home = StartAtHome();
            RunFor(1.5f);
            StateEntity tutorial = Contexts.sharedInstance.state.tutorialEntity;
            TutorialLayer layer = TutorialHelpers.TutorialLayer;

            Assert.Equal("SelectCharacter", tutorial.tutorialActiveStep.Step.Id);
            Transform target = tutorial.tutorialTargetElement.Target;
            Assert.Equal("CharacterButton", target.GetComponent<TutorialTarget>().TargetId);
            Assert.Same(layer.transform, target.parent);
            Assert.NotNull(target.GetComponent<HighlightWithPulsating>());
            Assert.NotNull(layer.transform.Find("TutorialHand(Clone)"));
            Assert.True(layer.OverlayImage.enabled);

            home.OnCharButton();
            RunUntilShown<CharSelectScreen>(5f).SelectCharacter();
            RunFor(1f);
            Assert.False(tutorial.hasTutorialActiveStep);
            Assert.True(TutorialHelpers.IsTutorialLevelPassed(TutorialOutgameLevel.SelectCharacter));

            StartAtHome();
            RunFor(1.5f);
            Assert.False(Contexts.sharedInstance.state.tutorialEntity.hasTutorialActiveStep);
            Assert.Contains("{\"GroupId\":\"SelectCharacter\",\"Progress\":1}", Contexts.sharedInstance.state.GetEntitiesWithName("TutorialProgress").SingleEntity().stringData.Value);
        }
    }
}
