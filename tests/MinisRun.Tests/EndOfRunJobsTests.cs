using System;
using System.IO;
using System.Linq;
using Entitas;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class EndOfRunJobsTests
    {
        public EndOfRunJobsTests()
        {
            Game.FreshData();
        }

        // An endless run started from the home screen, as after the first launch.
        static void StartEndlessRun()
        {
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            RunFor(0.5f);
            ((HomeScreen)Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnEndlessButton();
            RunFor(1f);
        }

        static T Shown<T>(float seconds) where T : BaseDialog
        {
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
            {
                T screen = UnityEngine.Object.FindObjectOfType<T>();
                PlayerLoop.Tick();
                if (screen != null && screen.gameObject.activeInHierarchy)
                    return screen;
            }
            throw new Xunit.Sdk.XunitException(typeof(T).Name + " was not shown within " + seconds + " s");
        }


        static void Tap(Component screen, string button)
        {
            screen.transform.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
        }

        static void RunUntil(Func<bool> condition, float seconds)
        {
            for (float t = 0; !condition(); t += PlayerLoop.FrameTime)
            {
                if (t > seconds)
                    throw new Xunit.Sdk.XunitException("not within " + seconds + " s");
                PlayerLoop.Tick();
            }
        }

        static string[] Texts(Component screen)
        {
            return screen.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text).Where(t => t != "").ToArray();
        }

        static StateEntity Saved(string name)
        {
            return Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity();
        }

        [Fact]
        public void TheEndlessResultShowsScoreAndCoinsSavesTheHighScoreAndItsButtonsReplayOrGoHome()
        {
            StartEndlessRun();
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            world.ReplaceScore(1234);
            world.ReplaceCoins(56);

            SROptions.Current.FinishEndless();
            EndlessWinScreen result = Shown<EndlessWinScreen>(5f);
            RunFor(3f);
            Assert.Equal(new[] { "56", "1 234" }, Texts(result));
            Assert.Equal(1234, Saved("EndlessHighScore").integer.Amount);
            Assert.Equal(500 + 56, PlayerPrefs.GetInt("Coins"));

            Tap(result, "nextButton");
            RunFor(1f);
            Assert.IsType<IngameHUD>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Equal(0, Contexts.sharedInstance.game.worldEntity.score.Value);

            SROptions.Current.FinishEndless();
            Tap(Shown<EndlessWinScreen>(5f), "replayButton");
            RunFor(1f);
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Equal("1 234", UnityEngine.Object.FindObjectOfType<HomeScreen>().transform.Find("highScoreText").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void AfterAGiveUpTheResultsNextButtonStartsARunThatGoesOn()
        {
            // Past the tutorial's three runs, whose steps stop the run.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 3);
            StartEndlessRun();
            Tap(GameObject.Find("Canvas/HUDLayer").transform, "IngameHUD/Pause/Button");
            Shown<PauseScreen>(1f).OnGiveUpPressed();
            Shown<GiveUpConfirmationPopup>(1f).OnYesPressed();
            EndlessWinScreen result = Shown<EndlessWinScreen>(5f);
            RunFor(3f);

            // The result shows on stopped time; the next run keeps its camera and its hero runs on.
            Tap(result, "nextButton");
            RunFor(1f);
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            float x = player.view.gameObject.transform.position.x;
            RunFor(5f);
            Assert.True(GameObject.Find("CameraRig/Main Camera").GetComponent<Camera>().enabled);
            Assert.False(player.isDead);
            Assert.True(player.view.gameObject.transform.position.x > x + 10f);
        }

        [Fact]
        public void TheReviveOfferBringsTheHeroBackForAVideoOrHardCurrencyAndWithTooFewOffersTheDiamondPack()
        {
            StartEndlessRun();
            GameEntity player = Contexts.sharedInstance.game.playerEntity;

            // The tutorial holds the hero before his first obstacle until he jumps; then nobody
            // jumps: the hero runs into obstacles until his stamina is gone. First a video.
            RunUntil(() => Contexts.sharedInstance.game.worldEntity.worldTimeScale.scale == 0f, 10f);
            var jump = GameObject.Find("Canvas/HUDLayer/JumpButton").GetComponent<JumpButton>();
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
            RestorePlayerScreen offer = Shown<RestorePlayerScreen>(90f);
            Assert.False(offer.transform.Find("payButton").gameObject.activeSelf);
            Tap(offer, "freeButton");
            RunUntil(() => !player.isDead, 2f);
            Assert.Equal(SettingsService.SettingsSO.PlayerCameraOffset.y, player.view.gameObject.transform.localPosition.y, 1);
            Assert.False(offer.gameObject.activeInHierarchy);

            // The one video of a play is used: 10 diamonds pay the next revive.
            offer = Shown<RestorePlayerScreen>(60f);
            Assert.False(offer.transform.Find("freeButton").gameObject.activeSelf);
            Tap(offer, "payButton");
            RunUntil(() => !player.isDead, 2f);
            Assert.Equal(0, Saved("HardCurrency").integer.Amount);

            // The third costs 20, which the player lacks: the explanation offers the pack that
            // covers them; billing doesn't pay it, and when it closes the run ends.
            offer = Shown<RestorePlayerScreen>(60f);
            Tap(offer, "payButton");
            ExplanationPopup explanation = Shown<ExplanationPopup>(1f);
            Assert.Equal(new[] { "Not enough gems", "Buy 100 <sprite name=InlinedIcons_0> to continue?" }, Texts(explanation));
            Assert.Equal("$0.99", explanation.transform.Find("iapCostText").GetComponent<Text>().text);
            Tap(explanation, "iapButton");
            Shown<EndlessWinScreen>(5f);
            Assert.True(player.isDead);
        }

        [Fact]
        public void ABoughtChestIsRolledGrantedSavedAndRevealedRewardByReward()
        {
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            RunFor(0.5f);
            ((HomeScreen)Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnChestButton();
            RunFor(0.5f);

            // The first chest of the shop, the basic one: 100 coins.
            Contexts.sharedInstance.uI.FindCurrentScreen().transform.Find("Content/Chests").GetComponentsInChildren<Button>()[0].OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
            ChestRevealScreen reveal = Assert.IsType<ChestRevealScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            StateEntity chest = Contexts.sharedInstance.state.GetEntities(StateMatcher.BoughtChestPrepared).Single();
            var rewards = chest.boughtChestPrepared.PreparedChestRewards;
            // Its coins, and parts of both its Parts rows (it draws 5 to 10 of them): all saved.
            Assert.Equal(3, rewards.Count);
            int coins = rewards.Where(r => r.Type == ItemType.Currency).Sum(r => r.Amount);
            Assert.InRange(coins, 40, 100);
            Assert.Equal(500 - 100 + coins, PlayerPrefs.GetInt("Coins"));
            foreach (var parts in rewards.Where(r => r.Type != ItemType.Currency))
                Assert.Equal(parts.Amount, PlayerPrefs.GetInt((parts.Type == ItemType.Character ? "CharPartsData" : "CompPartsData") + parts.Index));

            // A tap opens the chest and shows the skip button, one more for each next reward, the
            // last closes the reveal.
            Tap(reveal, "TapButton");
            Assert.True(reveal.transform.Find("SkipButton").gameObject.activeInHierarchy);
            for (int i = 1; i <= rewards.Count; i++)
                Tap(reveal, "TapButton");
            Assert.False(reveal.gameObject.activeInHierarchy);
            Assert.IsType<ShopScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
        }

        [Fact]
        public void TheRunsScoreFillsTheTrophyBarAndReachingALevelUnlocksItsLand()
        {
            // The trophy bar is introduced with the third run.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 3);
            StartEndlessRun();
            Contexts.sharedInstance.game.worldEntity.ReplaceScore(1500);

            // 1 500 trophies pass the 1 000 of level 1: its land, the next after the first, is shown.
            SROptions.Current.FinishEndless();
            EndlessWinScreen result = Shown<EndlessWinScreen>(5f);
            LandUnlockedScreen landUnlocked = Shown<LandUnlockedScreen>(10f);
            Assert.Equal(Land.SkyscrapersBg, landUnlocked.UnlockedLand);
            Assert.Equal(1, Saved("TrophyLevel").integer.Amount);
            Assert.Equal(1500, Saved("TrophyAmount").integer.Amount);

            landUnlocked.OnContinueClicked();
            RunFor(2f);
            Assert.Contains("1 500/0", Texts(result));
            Assert.True(result.transform.Find("nextButton").gameObject.activeInHierarchy);
        }

        [Fact]
        public void AFallenHeroIsRelayedByTheNextUnlockedCharacterWhoRunsOn()
        {
            // A later run, with Angela unlocked beside Tom: the free relay of a play is hers.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            PlayerPrefs.SetInt("CharUnlockData1", 1);
            StartEndlessRun();
            // The next run's HUD, not the first run's that is gone, gets the two relay icons.
            SROptions.Current.FinishEndless();
            Tap(Shown<EndlessWinScreen>(5f), "nextButton");
            RunFor(1f);
            Assert.Equal(3, GameObject.Find("Canvas/HUDLayer/IngameHUD/RelayIcons").transform.childCount);
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            GameObject tom = player.view.gameObject;

            // Tom falls under the map, and Angela comes in.
            tom.transform.position = new Vector3(0f, SettingsService.SettingsSO.MinPositionY - 1f, 0f);
            RunUntil(() => player.currentCharacterId.CharId == 1, 3f);
            RunFor(0.5f);
            Assert.False(player.isDead);
            Assert.Equal(new[] { 0, 1 }, player.playedCharacters.CharIds);
            Assert.StartsWith("Angela", player.view.gameObject.name);
            Assert.True(tom == null);
            Assert.True(player.hasAbilityFairy);

            // She runs on at the running point, and her own fall ends in the revive offer.
            Assert.Equal(SettingsService.SettingsSO.PlayerCameraOffset.x, player.view.gameObject.transform.localPosition.x, 0);
            player.view.gameObject.transform.position = new Vector3(0f, SettingsService.SettingsSO.MinPositionY - 1f, 0f);
            Shown<RestorePlayerScreen>(5f);
        }
    }
}
