using System;
using System.IO;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class RunJobsTests
    {
        public RunJobsTests()
        {
            Game.FreshData();
        }

        // A run started from the home screen by a player who has played once.
        static IngameHUD StartRun()
        {
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            RunFor(0.5f);
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnEndlessButton();
            RunFor(0.5f);
            return Assert.IsType<IngameHUD>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }


        static Transform Hero => Contexts.sharedInstance.game.playerEntity.view.gameObject.transform;

        [Fact]
        public void TheHeroRunsWithTheWorldJumpsOnTheJumpButtonAndLandsOnThePlatforms()
        {
            IngameHUD hud = StartRun();
            GameContext game = Contexts.sharedInstance.game;
            RunFor(2f);

            float x = Hero.position.x;
            RunFor(1f);
            Assert.True(Hero.position.x - x > 1f);
            Assert.True(game.playerEntity.hasGrounded);

            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            float groundY = Hero.position.y;
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
            Assert.True(game.playerEntity.hasJumping);
            Assert.True(Hero.position.y > groundY + 2f);

            RunFor(4f);
            Assert.False(game.playerEntity.hasJumping);
            Assert.True(game.playerEntity.hasGrounded);
            Assert.Equal(groundY, Hero.position.y, 1);
            Assert.False(game.playerEntity.isDead);
        }

        [Fact]
        public void CoinsTheHeroRunsThroughRaiseTheRunsCoins()
        {
            StartRun();
            RunFor(4f);
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            Assert.True(world.coins.Value > 0);
        }

        [Fact]
        public void TheHudsCoinCounterShowsTheCoinsOfTheRun()
        {
            IngameHUD hud = StartRun();
            RunFor(4f);
            int coins = Contexts.sharedInstance.game.worldEntity.coins.Value;
            Assert.True(coins > 0);
            var counter = hud.transform.Find("IngameHUD/Coins/CoinsText").GetComponent<TMPro.TextMeshProUGUI>();
            Assert.Equal(NumbersHelper.GetNumberSplitedBySpaces(coins), counter.text);
        }

        [Fact]
        public void AnObstacleHitCostsStaminaAndWithNoneLeftTheHeroDiesAndTheEndFlowStarts()
        {
            StartRun();
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            float start = player.stamina.Value;
            for (float t = 0; t < 10f && player.stamina.Value >= start; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
            Assert.Equal(start - 25, player.stamina.Value);
            Assert.True(player.hasInvulnerability);
            Assert.True(Contexts.sharedInstance.game.worldEntity.world.Speed < SettingsService.SettingsSO.BaseSpeed);
            Assert.False(player.isDead);

            // A hero with one hit left.
            RunFor(2f);
            Assert.False(player.hasInvulnerability);
            player.ReplaceStamina(25);
            for (float t = 0; t < 30f && !player.isDead; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
            Assert.True(player.isDead);
            Assert.False(player.isUnderTheScreen);
            Assert.Equal(0, player.stamina.Value);

            RunFor(3f);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<RestorePlayerScreen>());
        }
    }
}
