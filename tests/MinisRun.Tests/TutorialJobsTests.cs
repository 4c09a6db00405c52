using System;
using System.IO;
using System.Linq;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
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


        // On the home screen after two runs, the shipped SelectCharacter step finds the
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

        // In the intro run the first tutorial part holds the hero before his first
        // obstacle with TutorialScreen's jump hint; a jump tap resumes the run and closes the
        // screen, and reaching the part's end saves the next part as the tutorial's progress.
        [Fact]
        public void TheIntroRunsTutorialWaitsForTheJumpAndItsEndSavesTheProgress()
        {
            GameStart.Run();
            PassAgeGate();
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(1);
            RunUntilShown<GDPRSelectionScreen>(5f).transform.Find("selectedButton").GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            IngameHUD hud = RunUntilShown<IngameHUD>(5f);
            GameContext game = Contexts.sharedInstance.game;
            RunWhile(() => game.worldEntity.worldTimeScale.scale > 0f, 10f);
            RunFor(1f);

            Assert.Equal(0f, game.worldEntity.worldTimeScale.scale);
            Assert.Equal(TutorialStep.SingleJump, game.playerEntity.tutorialPlayStep.Step);
            TutorialScreen screen = Contexts.sharedInstance.uI.GetDialog<TutorialScreen>();
            Assert.True(screen.gameObject.activeInHierarchy);
            Assert.True(screen.transform.Find("SingleJumpTutorial").gameObject.activeSelf);

            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(1f);
            Assert.Equal(1f, game.worldEntity.worldTimeScale.scale);
            Assert.False(game.playerEntity.hasTutorialPlayStep);
            Assert.False(screen.gameObject.activeInHierarchy);

            // Passing the part's end saves the progress and drops the tutorial part's coins and score.
            game.worldEntity.ReplaceCoins(5);
            game.worldEntity.ReplaceScore(30);
            StateEntity progress = Contexts.sharedInstance.state.GetEntitiesWithName(TutorialIngameSaveProgressSystem.progressKey).SingleEntity();
            RunWhile(() => progress.integer.Amount == 0, 5f);
            PlayerLoop.Tick();
            Assert.Equal(1, progress.integer.Amount);
            Assert.Equal(0, game.worldEntity.coins.Value);
            Assert.Equal(0, game.worldEntity.score.Value);
        }

        // After the first run, the next run's tutorial part holds the hero for the double
        // jump (one tap isn't enough, the second releases him), the run after for the slide; its
        // end brings the progress to 3, and from then on the runs start at stage 1.
        [Fact]
        public void TheNextRunsTeachTheDoubleJumpAndTheSlideThenTheRunsStartAtStageOne()
        {
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            PlayerPrefs.SetInt(TutorialIngameSaveProgressSystem.progressKey, 1);
            var pointer = new PointerEventData(EventSystem.current);

            IngameHUD hud = StartRunFromHome();
            GameContext game = Contexts.sharedInstance.game;
            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            Assert.Equal(TutorialStep.DoubleJump, game.playerEntity.tutorialPlayStep.Step);
            Assert.True(Contexts.sharedInstance.uI.GetDialog<TutorialScreen>().transform.Find("DoubleJumpTutorial").gameObject.activeInHierarchy);
            jump.OnPointerDown(pointer);
            jump.OnPointerUp(pointer);
            RunFor(1f);
            Assert.Equal(0f, game.worldEntity.worldTimeScale.scale);
            jump.OnPointerDown(pointer);
            jump.OnPointerUp(pointer);
            RunFor(4f);
            Assert.False(game.playerEntity.hasTutorialPlayStep);
            Assert.Equal(2, PlayerPrefs.GetInt(TutorialIngameSaveProgressSystem.progressKey));

            hud = StartRunFromHome();
            game = Contexts.sharedInstance.game;
            var slide = hud.transform.Find("SlideButton").GetComponent<SlideButton>();
            Assert.Equal(TutorialStep.Slide, game.playerEntity.tutorialPlayStep.Step);
            Assert.Equal(0f, game.worldEntity.worldTimeScale.scale);
            Assert.True(Contexts.sharedInstance.uI.GetDialog<TutorialScreen>().transform.Find("SlideTutorial").gameObject.activeInHierarchy);
            slide.OnPointerDown(pointer);
            RunFor(0.5f);
            // The slide passes under the ceiling obstacle (x 18, 1 wide) that a run-in hits.
            Assert.True(game.playerEntity.view.gameObject.transform.position.x > 19f);
            slide.OnPointerUp(pointer);
            RunFor(4f);
            Assert.False(game.playerEntity.hasTutorialPlayStep);
            Assert.Equal(3, PlayerPrefs.GetInt(TutorialIngameSaveProgressSystem.progressKey));

            StartRunFromHome();
            Assert.Equal(1, Contexts.sharedInstance.game.worldEntity.endlessCurrentStage.StageId);
            Assert.False(Contexts.sharedInstance.game.playerEntity.hasTutorialPlayStep);
        }

        private static IngameHUD StartRunFromHome()
        {
            StartAtHome().OnEndlessButton();
            IngameHUD hud = RunUntilShown<IngameHUD>(5f);
            RunFor(4.5f);
            return hud;
        }
    }
}
