/*
 * Drives daily missions through the real screens. Each test starts on fresh saved data, opens the
 * game, clicks buttons by calling their Button handlers directly, and advances simulated time with
 * Game.RunFor. Mission state is read from the one state entity named by
 * DailyMissionsSaveDataSystem.dailyMissionKey. Progress is injected the way a run sends it: a
 * saved-data entity named dailyMissionSendKey that carries a progress update for one mission
 * group. Tests check the in-memory collection, what the open screen shows and, where relevant, the
 * PlayerPrefs entries written for each group.
 */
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

namespace MinisRun.Tests
{
    public class DailyMissionTests
    {
        public DailyMissionTests()
        {
            // Runs before each test, so prefs and entities saved by one test don't reach the next.
            Game.FreshData();
        }

        /// <summary>
        /// Calls the click handler without a raycast, so the button needs no position under a
        /// pointer.
        /// </summary>
        static void Tap(Transform button) => button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

        /// <summary>
        /// SingleEntity expects at most one entity with the name; the tests rely on each name being
        /// unique.
        /// </summary>
        static StateEntity Named(string name) => Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity();

        /// <summary>
        /// Reads the array anew on each call, so it reflects the missions dealt after claims and
        /// swaps.
        /// </summary>
        static DailyMissionData[] Dealt() => Named(DailyMissionsSaveDataSystem.dailyMissionKey).dailyMissionsCollection.Collection.DailyMissions;

        [Fact]
        public void ARunCountsTowardsTodaysMissionsOnceTheirTutorialStageIsReachedAndTheScreenSeen()
        {
            // A played count of 7 is saved before the game starts reading it, so this run is not
            // treated as one of the first.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 7);
            PlayerPrefs.Save();
            HomeScreen home = Game.StartAtHome();
            // The screen is opened before the run, since the test expects progress to count only
            // once the screen has been seen.
            home.OnDailyMissionsButton();
            Game.RunFor(0.5f);
            home.OnEndlessButton();
            Game.RunFor(15f);
            // Ends the endless run at once, without waiting for the hero to fall, so the
            // end-of-run systems send mission progress.
            SROptions.Current.FinishEndless();
            Game.RunFor(3f);
            // The result's replayButton leads back to the home screen, which is why the HUD is
            // cast to HomeScreen below.
            UnityEngine.Object.FindObjectOfType<EndlessWinScreen>().transform.Find("replayButton").GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            Game.RunFor(1f);
            ((HomeScreen)Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnDailyMissionsButton();
            Game.RunFor(0.5f);

            // The first mission collects coins or counts runs: both grow in one run.
            DailyMissionData first = Dealt()[0];
            Assert.True(first.CurrentProgress > 0);
            // Example: progress 3 toward a goal of 1000 must appear as "3/1 000", because the goal
            // is split by spaces just as the screen formats it.
            Assert.Contains(first.CurrentProgress + "/" + NumbersHelper.GetNumberSplitedBySpaces(first.MissionData.Dailymissiongoal),
                Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen()).GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text));
        }

        [Fact]
        public void OnceEveryMissionIsClaimedTheScreenRevealsTheDailyChestAndDealsTheNextMissions()
        {
            HomeScreen home = Game.StartAtHome();
            foreach (DailyMissionData mission in Dealt())
            {
                // Each entity mimics what a run sends; progress equal to the goal completes every
                // dealt mission before the screen opens.
                StateEntity progress = Contexts.sharedInstance.state.CreateEntity();
                progress.isSavedData = true;
                progress.AddName(DailyMissionsSaveDataSystem.dailyMissionSendKey);
                progress.AddDailyMissionProgressUpdate(mission.MissionData.DAILYMISSIONGROUP, mission.MissionData.Dailymissiongoal);
            }
            // The ids are captured before claiming, so the test can later prove that a different
            // set was dealt.
            int[] claimed = Dealt().Select(m => m.GetMissionDataId()).ToArray();
            home.OnDailyMissionsButton();
            Game.RunFor(0.5f);
            var screen = Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            // Claims every entry in turn; once all are claimed, the daily chest is revealed.
            foreach (DailyMissionEntry entry in screen.GetComponentsInChildren<DailyMissionEntry>())
                Tap(entry.transform.Find("_claimButton"));
            Game.RunFor(3f);

            Assert.IsType<ChestRevealScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            // The arrays are compared element by element, so any changed id makes them differ.
            Assert.NotEqual(claimed, Dealt().Select(m => m.GetMissionDataId()).ToArray());
            // The newly dealt missions must all start unclaimed.
            Assert.All(Dealt(), m => Assert.False(m.IsClaimed));
        }

        [Fact]
        public void ASwapTappedOnAMissionReplacesItOnTheOpenScreenOnceItsAnimationEnds()
        {
            Game.StartAtHome().OnDailyMissionsButton();
            Game.RunFor(0.5f);
            // Mission0 is the entry shown for index 0 of Dealt().
            Transform first = Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen()).transform.Find("Content/Mission0");
            int swapped = Dealt()[0].GetMissionDataId();
            Tap(first.Find("_goToButton/exchangeButton"));
            Game.RunFor(0.5f);
            // The swap is paid with a rewarded video.
            Tap(Assert.IsType<ExplanationPopup>(Contexts.sharedInstance.uI.FindCurrentScreen()).transform.Find("regualarButton"));
            Game.RunFor(3f);

            DailyMissionData dealt = Dealt()[0];
            Assert.NotEqual(swapped, dealt.GetMissionDataId());
            // The same entry transform now shows the replacement's translated title, so the open
            // screen was updated.
            Assert.Equal(I2.Loc.LocalizationManager.GetTranslation(dealt.MissionData.Title), first.Find("_title").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void ClaimingAChestMissionRevealsTheChestAndThenTheOpenScreenShowsItClaimed()
        {
            // The initialized flag plus one JSON entry per group slot preloads missions 1, 3 and 6
            // instead of dealing new ones.
            PlayerPrefs.SetInt("DailyMissionsInitialized", 1);
            PlayerPrefs.SetString(DailyMissionsSaveDataSystem.dailyMissionProgress[0], "{\"missionId\":1}");
            PlayerPrefs.SetString(DailyMissionsSaveDataSystem.dailyMissionProgress[1], "{\"missionId\":3}");
            // 'Open chests', done: its reward is a chest.
            PlayerPrefs.SetString(DailyMissionsSaveDataSystem.dailyMissionProgress[2], "{\"missionId\":6,\"currentProgress\":1}");
            Game.StartAtHome().OnDailyMissionsButton();
            Game.RunFor(0.5f);
            // Mission2 is the entry for slot 2, the chest mission preloaded above.
            Transform entry = Contexts.sharedInstance.uI.FindCurrentScreen().transform.Find("Content/Mission2");
            Tap(entry.Find("_claimButton"));
            Game.RunFor(1f);

            var reveal = Assert.IsType<ChestRevealScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            // Taps through the reveal until it hides. The cap of 10 taps makes a reveal that never
            // closes fail the assertions below instead of looping forever.
            for (int taps = 0; taps < 10 && reveal.gameObject.activeSelf; taps++)
            {
                Tap(reveal.transform.Find("TapButton"));
                Game.RunFor(1f);
            }
            Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            // The entry looked up before the claim is checked, so the screen updated its existing
            // entry.
            Assert.False(entry.Find("_claimButton").gameObject.activeSelf);
            Assert.True(Dealt()[2].IsClaimed);
        }

        [Fact]
        public void ClaimingACompletedCurrencyMissionGrantsItsSoftCurrencyAndSavesItClaimed()
        {
            // The home scene's systems make today's missions from the balancing data on the first load.
            GameStart.Run();
            // GameStart.Run followed by loading homeScreen directly starts the home scene, whose
            // systems deal the missions.
            SceneManager.LoadScene("homeScreen");
            Game.RunFor(0.5f);
            // Picks a currency mission with item index 0, counted here as coins. If none is dealt,
            // FindIndex returns -1 and the indexing on the next line throws.
            int index = Array.FindIndex(Dealt(), m => m.MissionData.ITEMTYPE == ItemType.Currency && m.MissionData.Itemindex == 0);
            DailyMissionData mission = Dealt()[index];
            DailyMissionGroup group = mission.MissionData.DAILYMISSIONGROUP;
            // The balance before the claim is the base for the expected total.
            int coins = Named("Coins").integer.Amount;

            // What a run sends when it ends with the mission's goal reached.
            StateEntity progress = Contexts.sharedInstance.state.CreateEntity();
            progress.isSavedData = true;
            progress.AddName(DailyMissionsSaveDataSystem.dailyMissionSendKey);
            progress.AddDailyMissionProgressUpdate(group, mission.MissionData.Dailymissiongoal);
            ((HomeScreen)Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnDailyMissionsButton();
            Game.RunFor(0.5f);
            Tap(Contexts.sharedInstance.uI.FindCurrentScreen().transform.Find("Content/Mission" + index + "/_claimButton"));
            Game.RunFor(0.1f);

            // Example: with 500 coins and an Itemamount of 100, both the Coins entity and the
            // saved Coins pref must read 600.
            Assert.Equal(coins + mission.MissionData.Itemamount, Named("Coins").integer.Amount);
            Assert.Equal(coins + mission.MissionData.Itemamount, PlayerPrefs.GetInt("Coins"));
            // The save slot key is indexed by the mission's group cast to int, so each group keeps
            // its own PlayerPrefs entry.
            DailyMissionData saved = JsonUtility.FromJson<DailyMissionData>(PlayerPrefs.GetString(DailyMissionsSaveDataSystem.dailyMissionProgress[(int)group]));
            Assert.True(saved.IsClaimed);
            Assert.Equal(mission.MissionData.Dailymissiongoal, saved.CurrentProgress);
            Assert.Equal(mission.MissionData.Missionid, saved.GetMissionDataId());
        }
    }
}
