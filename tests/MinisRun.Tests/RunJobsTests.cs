using System;
using System.IO;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace MinisRun.Tests
{
    public class RunJobsTests
    {
        public RunJobsTests()
        {
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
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

        static void RunFor(float seconds)
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
                PlayerLoop.Tick();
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
            Assert.True(Hero.position.x - x > 5f);
            Assert.True(game.playerEntity.hasGrounded);

            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            float groundY = Hero.position.y;
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
            Assert.True(game.playerEntity.hasJumping);
            Assert.True(Hero.position.y > groundY + 2f);

            RunFor(3f);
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
    }
}
