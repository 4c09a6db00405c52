using System;
using System.Collections.Generic;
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
    public class AdsJobsTests
    {
        public AdsJobsTests()
        {
            Game.FreshData();
        }


        // A later start of the game, by the splash screen, after enough runs to end the tutorial.
        static List<string> StartAtHomeAfterTheTutorial(bool paidUser)
        {
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 7);
            PlayerPrefs.SetInt(PaidUserSaveDataSystem.PAID_USER_KEY, paidUser ? 1 : 0);
            // Answered before: the rate-me popup doesn't come up on the home screen.
            PlayerPrefs.SetInt("RateMeDontLike", 1);
            PlayerPrefs.Save();
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            var asked = new List<string>();
            Application.logMessageReceived += (line, stack, type) =>
            {
                if (line.StartsWith("[VALVATOR] interstitial") || line.Contains("banner"))
                    asked.Add(line);
            };
            GameStart.Run();
            RunFor(3f);
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            return asked;
        }


        static void Tap(Component button)
        {
            button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
        }

        static DailyMissionData[] Dealt()
        {
            return Contexts.sharedInstance.state.GetEntitiesWithName(DailyMissionsSaveDataSystem.dailyMissionKey)
                .SingleEntity().dailyMissionsCollection.Collection.DailyMissions;
        }

        [Fact]
        public void ADailyMissionIsExchangedOnlyOnceTheVideoOfferedForItHasEnded()
        {
            StartAtHome().OnDailyMissionsButton();
            RunFor(0.5f);
            var screen = Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            int first = Dealt()[0].GetMissionDataId();

            // The popup offers a video; while it plays the mission stays, when it ends it is replaced.
            screen.transform.Find("Content/Mission0").GetComponent<DailyMissionEntry>().OnExchangeDailyMissionPressed();
            RunFor(0.5f);
            var video = Assert.IsType<ExplanationPopup>(Contexts.sharedInstance.uI.FindCurrentScreen());
            Assert.Equal(I2.Loc.ScriptLocalization.daily_mission_free_video, video.transform.Find("regularButtonText").GetComponent<TextMeshProUGUI>().text);
            Tap(video.transform.Find("regualarButton"));
            Assert.Equal(first, Dealt()[0].GetMissionDataId());
            RunFor(1.5f);
            Assert.NotEqual(first, Dealt()[0].GetMissionDataId());
            Assert.Equal(0, Dealt()[0].CurrentProgress);
        }
        [Fact]
        public void ScreenChangesShowInterstitialsAndBannersButNotToAPaidUser()
        {
            List<string> asked = StartAtHomeAfterTheTutorial(false);
            Assert.Equal("[VALVATOR] interstitial ad SplashScreen -> HomeScreen", asked.Last(l => l.Contains("interstitial")));
            Assert.Equal("[VALVATOR] banner on HomeScreen", asked.Last(l => l.Contains("banner")));
            asked.Clear();
            UnityEngine.Object.FindObjectOfType<HomeScreen>().OnDailyMissionsButton();
            RunFor(0.5f);
            Assert.Equal(new[] { "[VALVATOR] banner on DailyMissionScreen", "[VALVATOR] interstitial ad HomeScreen -> DailyMissionScreen" }, asked);

            // A start with the paid user kept: no banner and no interstitial on the same changes. A
            // new start is a new process, where the banner system's static "data loaded" is unset.
            typeof(ValvaTorBannerAdSystem).GetField("dataLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            asked = StartAtHomeAfterTheTutorial(true);
            UnityEngine.Object.FindObjectOfType<HomeScreen>().OnDailyMissionsButton();
            RunFor(0.5f);
            Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            Assert.DoesNotContain(asked, l => l.Contains("interstitial") || l.Contains("banner on"));
        }
        [Fact]
        public void TheRateMePopupCountsEachAnswerAndRateNowEndsItsOffersForGood()
        {
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 7);
            PlayerPrefs.Save();
            StartAtHome();
            var asked = new List<string>();
            Application.logMessageReceived += (line, stack, type) => { if (line == "[VALVATOR] rate this app") asked.Add(line); };

            // Enough runs played: the home screen offers it; later counts a showing and leaves it possible.
            RunUntilShown<RateMePopup>(1f).OnRateMeLaterClicked();
            RunFor(0.5f);
            Assert.Null(UnityEngine.Object.FindObjectOfType<RateMePopup>());
            Assert.Equal(1, PlayerPrefs.GetInt("RateMeShown"));
            Assert.Equal(0, PlayerPrefs.GetInt("RateMeDontLike"));
            Assert.Empty(asked);

            // Now (from the debug panel) asks the store's rating prompt and is kept as answered.
            SROptions.Current.ShowRateMePopup();
            RunUntilShown<RateMePopup>(1f).OnRateMeNowClicked();
            RunFor(0.5f);
            Assert.Single(asked);
            Assert.Equal(2, PlayerPrefs.GetInt("RateMeShown"));
            Assert.Equal(1, PlayerPrefs.GetInt("RateMeDontLike"));
            Assert.False(ValvaTorHelper.RateMePopupShowPossible());
        }

        [Fact]
        public void TheRemoteTuningFindsNoOverrideSoTheShippedBalancingStaysInForce()
        {
            ICollector<StateEntity> overridden = Contexts.sharedInstance.state.CreateCollector(StateMatcher.OverrideBalancingConfiguration);
            GameStart.Run();
            RunFor(1f);

            // The CDN items and the app configuration answer empty: both combine as no change.
            StateContext state = Contexts.sharedInstance.state;
            Assert.True(state.valvaTorEntity.hasValvaTorConfigItems && state.valvaTorEntity.hasValvaTorExtConfig);
            Assert.True(overridden.count > 0);
            ChestData free = state.balancingDataEntity.gatchaBalancingData.Map[0];
            Assert.Equal(new[] { 60, 14400 }, new[] { free.InitialWaitTime, free.WaitTime });
        }
    }
}
