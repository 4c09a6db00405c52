using System;
using System.IO;
using System.Linq;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class LevelEditorJobsTests
    {
        public LevelEditorJobsTests()
        {
            Game.FreshData();
            // What the level editor hands to its test scene before starting it.
            PlayerPrefs.SetString("TestLevel", "LevelEditorTest");
            PlayerPrefs.SetString("TestingSettings", "{\"worldSpeed\":10,\"godMode\":false,\"endlessParts\":[]}");
            // A profile past its first run, as the editor's is: the run's own intro brings the hero in.
            PlayerPrefs.SetInt("EndlessRunCount", 1);
            GameStart.Run(GameStart.LevelEditorTestingScene);
            PlayerLoop.Tick();
        }


        [Fact]
        public void TheLevelEditorSceneRunsTheNamedLevelWithGodModeFirstAndLoopsIt()
        {
            GameContext game = Contexts.sharedInstance.game;
            GameEntity world = game.worldEntity;
            Assert.False(PlayerPrefs.HasKey("TestLevel"));
            Assert.Equal(10, world.missionData.MissionData.Worldspeed);
            Assert.Contains(game.GetGroup(GameMatcher.Position).GetEntities(), e => e.hasAsset && e.asset.name == "LevelElements/Platform_CityStreet" && e.position.Value.x == -7.8f);
            Assert.True(game.playerEntity.isGodMode);

            // The settings ask for no god mode: it ends after the first two seconds. Once the level
            // is all spawned, a copy of it is queued 30 past the distance run.
            float distance = 0f;
            for (float t = 0; t < 2.5f && world.world.levelElements.Count < 19; t += PlayerLoop.FrameTime)
            {
                distance = world.world.Distance;
                PlayerLoop.Tick();
            }
            Assert.Equal(19, world.world.levelElements.Count);
            Assert.Equal(distance + 30f - 7.8f, world.world.levelElements.Min(e => e.Position.x), 2);
            RunFor(2.5f);
            Assert.False(game.playerEntity.isGodMode);

            // Past the obstacle and the point where the camera used to leave the hero behind.
            RunFor(5f);
            Assert.Equal(RaccoonIntroStep.HUDRevealed, game.playerEntity.raccoonIntro.Step);
            Assert.False(game.playerEntity.isDead);
            Assert.True(game.playerEntity.view.gameObject.transform.position.x > 40f);
        }

        [Fact]
        public void GodModeTheSettingsAskForOutlastsTheIntroAndTheLevelLoopsPastItsFourthObstacle()
        {
            PlayerPrefs.SetString("TestLevel", "LevelEditorTest");
            PlayerPrefs.SetString("TestingSettings", "{\"worldSpeed\":10,\"godMode\":true,\"endlessParts\":[]}");
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run(GameStart.LevelEditorTestingScene);

            // Nobody jumps: each loop's obstacle (x 18, then about 40 further each loop) is run into.
            RunFor(17f);
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            Assert.True(player.isGodMode);
            Assert.False(player.isDead);
            Assert.True(player.view.gameObject.transform.position.x > 18f + 3 * 40f);
        }

        [Fact]
        public void AnEndlessStageTestedTwiceInOneSessionHasItsPartsPlacedTheSameEachTime()
        {
            // Each enabled part follows the last element of the part before it.
            float[] TestEndlessStage()
            {
                PlayerPrefs.SetString("TestLevel", "EndlessEasy");
                PlayerPrefs.SetString("TestingSettings", "{\"worldSpeed\":10,\"godMode\":true,\"endlessParts\":[true,true]}");
                Contexts.sharedInstance = new Contexts();
                SceneManager.LoadScene(GameStart.LevelEditorTestingScene);
                PlayerLoop.Tick();
                return Contexts.sharedInstance.game.worldEntity.world.levelElements.Select(e => e.Position.x).ToArray();
            }

            float[] first = TestEndlessStage();
            Assert.Equal(29.64f + 29.64f, first.Max(), 2);
            Assert.Equal(first, TestEndlessStage());
        }

        [Fact]
        public void TheDebugPanelsOptionsTriggerTheAbilitySetCurrencyAndWinTheLevel()
        {
            StartAtHome().OnEndlessButton();
            RunFor(2f);
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            Assert.False(player.isAbilityRun);

            SROptions.Current.ActivateAbility();
            PlayerLoop.Tick();
            Assert.True(player.isAbilityRun);
            Assert.True(player.invulnerability.TimeLeft > 0f);
            Assert.Equal(1, player.endlessAbilityCollectionDictionary.Map[player.currentCharacterAbiltyName.AbilityName]);

            // The HUD and the run's ability charging bar are hidden.
            SROptions.Current.DisableIngameHUD();
            Assert.False(Contexts.sharedInstance.game.GetEntitiesWithAsset("AbilityChargingBar").SingleEntity().view.gameObject.activeSelf);

            SROptions.Current.Coins = 5000;
            PlayerLoop.Tick();
            Assert.Equal(5000, Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity().integer.Amount);

            // The win screen counts to one past the third star's goal and fills the three stars.
            SROptions.Current.WinLevelWithThreeStars();
            RunFor(3f);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(3, player.missionResult.Stars);
            WinScreen win = UnityEngine.Object.FindObjectOfType<WinScreen>();
            Assert.True(win.gameObject.activeInHierarchy);
            Assert.All(win.GetComponentsInChildren<WinScreenProgressBarStarController>(), s => Assert.True(s.transform.Find("fullStarImage").GetComponent<UnityEngine.UI.Image>().enabled));
        }
    }
}
