/*
 * Tests of the game's Mideno dialogs, driven as a player would, frame by frame. Each test gets
 * fresh data from the constructor, starts the game through Start or StartAtHome, taps dialog
 * buttons with Tap and runs frames until screens appear. Coins, chest transactions seen in state,
 * saved prefs and the dialog manager's current state are then checked. Start has to run before any
 * dialog opens, because it points MidenoUIHelper at the current scene's dialog panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class MidenoJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own data
        /// folder, seeded random draws, a reset player loop and new contexts.
        /// </summary>
        public MidenoJobsTests()
        {
            Game.FreshData();
        }

        // The game started as the player does; the helper keeps the dialog panel it found first,
        // which an earlier test's reset has destroyed.
        static void Start()
        {
            GameStart.Run();
            // GameObject.Find returns null when the path is missing, so a renamed canvas or panel
            // makes this line throw before any test body runs.
            MidenoUIHelper.Instance.dialogParent = GameObject.Find("MidenoCanvas/DialogPanel").transform;
        }

        // A second start (one run counted) goes straight to the home screen.
        static HomeScreen StartAtHome()
        {
            // The count is set and saved before Start, because the start code reads it to decide
            // between onboarding and the home screen.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            PlayerPrefs.Save();
            Start();
            // Returns the home screen the frame after it is first found, or fails after 5 seconds.
            return RunUntilShown<HomeScreen>(5f);
        }



        /// <summary>
        /// Read again on each use, so a value taken before a reward can be compared with one taken
        /// after.
        /// </summary>
        static int Coins => Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity().integer.Amount;

        static void Tap(Component dialog, string button)
        {
            // The path is relative to the dialog. The tick lets the click's effects be processed
            // before the caller checks anything.
            dialog.transform.Find(button).GetComponent<MidenoGameActionButton>().OnPointerClick(new PointerEventData(EventSystem.current));
            PlayerLoop.Tick();
        }

        // The rewards of the chest transactions made meanwhile.
        static List<ChestRewardData> RunCollectingGifts(float seconds)
        {
            // Each frame polls the live group. The seen set counts a transaction once, even if its
            // entity stays in the group for many frames.
            IGroup<StateEntity> gifts = Contexts.sharedInstance.state.GetGroup(StateMatcher.BoughtChest);
            var seen = new HashSet<StateEntity>();
            var rewards = new List<ChestRewardData>();
            for (float t = 0; t < seconds; t += PlayerLoop.FrameTime)
            {
                foreach (StateEntity gift in gifts.GetEntities())
                    if (seen.Add(gift))
                        rewards.AddRange(gift.boughtChest.Chest.RewardsData);
                PlayerLoop.Tick();
            }
            return rewards;
        }

        [Fact]
        public void TheDaysFirstHomeScreenShowsTheCheckInWhichGivesTheFirstDaysCoinsOnceAndIsKeptAcrossAStart()
        {
            StartAtHome();
            CheckInDlgController checkIn = RunUntilShown<CheckInDlgController>(1f);
            // Shows that the dialog opened under the panel Start assigned, not under one left over
            // from an earlier test.
            Assert.Same(GameObject.Find("MidenoCanvas/DialogPanel").transform, checkIn.transform.parent);

            // The first day's 100 coins come as a one-reward chest transaction.
            int coins = Coins;
            Tap(checkIn, "allContent/content/checkinCell_0/ButtonCheckIn");
            // Fails if the tap made no transaction, or made more than one reward.
            ChestRewardData reward = Assert.Single(RunCollectingGifts(3f));
            Assert.Equal(GroupType.SC, reward.Group);
            Assert.Equal(100, reward.AmountMin);
            Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
            Assert.Equal(coins + 100, Coins);

            // The next start on the same day doesn't show it and keeps the check-in: today's cell
            // is done and no second reward comes.
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            StartAtHome();
            RunFor(1f);
            Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
            // Opened by hand, because the start doesn't show it again on the same day.
            MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.CheckIn);
            checkIn = RunUntilShown<CheckInDlgController>(1f);
            Assert.True(checkIn.transform.Find("allContent/content/checkinCell_0/alreadyCheckin").gameObject.activeSelf);
            // A done cell and the next day's cell are both tapped; neither may give a reward, and
            // the day count stays at 1.
            Tap(checkIn, "allContent/content/checkinCell_0/ButtonCheckIn");
            Tap(checkIn, "allContent/content/checkinCell_1/ButtonCheckIn");
            Assert.Empty(RunCollectingGifts(3f));
            Assert.Equal(1, TTCR_CheckInManage.instance.AlreadyCheckInDay);
        }

        [Fact]
        public void TheCheckInPostAndTheLotteryDrawAreTimedSinceTheUtcEpochOnADeviceInAnotherTimeZone()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            // System.TimeZone keeps its own cached zone in this private static field. Clearing it
            // along with TimeZoneInfo's cache makes the new TZ value take effect.
            FieldInfo cachedZone = typeof(TimeZone).GetField("currentTimeZone", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
                TimeZoneInfo.ClearCachedData();
                cachedZone.SetValue(null, null);
                long before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                long timestamp = MidenoUtil.instance.GetTimestamp();
                // Shanghai is eight hours ahead of UTC, so a timestamp built from local time would
                // be 28800 seconds off and fall outside this range.
                Assert.InRange(timestamp, before, DateTimeOffset.UtcNow.ToUnixTimeSeconds());

                // The lottery's draw is tracked at the same time, in milliseconds.
                var lottery = new GameObject("Lottery").AddComponent<Mideno.Common.UI.MidenoDlgschoolOpenLotteryMod>();
                // 1500000000 seconds from a UTC DateTime must come back as 1500000000000
                // milliseconds, with no zone offset added.
                Assert.Equal(1500000000000L, lottery.ChangeDataTimeToLong(DateTimeOffset.FromUnixTimeSeconds(1500000000).UtcDateTime));
            }
            finally
            {
                // If TZ was unset, setting it to null removes it again. The caches are cleared
                // once more so later tests read the restored zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
                cachedZone.SetValue(null, null);
            }
        }

        [Fact]
        public void TheExplanationDialogShowsItsMessageAndCloses()
        {
            StartAtHome();
            // The array's first string goes to the Title text and the second to the Content text.
            MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.Explaination, new[] { "Title", "Message" });
            ExplanationDlgController explanation = RunUntilShown<ExplanationDlgController>(1f);
            Assert.Equal("Title", explanation.transform.Find("Title").GetComponent<Text>().text);
            Assert.Equal("Message", explanation.transform.Find("Content").GetComponent<Text>().text);

            Tap(explanation, "ButtonClose");
            // FindObjectOfType skips inactive objects, so the null check holds whether the dialog
            // was destroyed or only deactivated.
            RunFor(3f);
            Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
            Assert.Null(UnityEngine.Object.FindObjectOfType<ExplanationDlgController>());
        }

        [Fact]
        public void ThePreferenceBundleGoesToBillingAndTheStoreNotAvailableExplanationShows()
        {
            HomeScreen home = StartAtHome();
            Tap(home, "PreferenceButton");
            PreferenceDlgController preference = RunUntilShown<PreferenceDlgController>(1f);
            // "XX" is the text left in place when the store has no price for the bundle.
            Assert.Equal("XX", preference.transform.Find("ButtonBuy/Price").GetComponent<Text>().text);

            Tap(preference, "ButtonBuy");
            // The buy tap closes the preference dialog at once; the not-available popup appears in
            // a later frame.
            Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
            ExplanationPopup popup = RunUntilShown<ExplanationPopup>(3f);
            Assert.Contains(popup.GetComponentsInChildren<TMPro.TMP_Text>(), text => text.text == I2.Loc.ScriptLocalization.iap_not_available_title);
        }

        [Fact]
        public void FromTheHomeScreenAnEmptyGiftCodeGoesToTheUnreachableServerAndGivesNothing()
        {
            HomeScreen home = StartAtHome();
            home.GetComponentInChildren<giftCodeClickButton>().OnClick();
            GiftCodeDlgController giftCode = RunUntilShown<GiftCodeDlgController>(1f);
            Assert.Same(GameObject.Find("MidenoCanvas/DialogPanel").transform, giftCode.transform.parent);
            // The code field starts empty, and the exchange is tapped with nothing typed in it.
            Assert.Equal("", giftCode.GiftCodeText.text);

            Tap(giftCode, "ButtonExchange");
            Assert.Empty(RunCollectingGifts(2f));
            // With no reply from the server, the gift code dialog state stays current and no chest
            // transaction is made.
            Assert.IsType<GiftCodeDlgState>(MidenoDialogStateManage._CurrentState);
        }

        [Fact]
        public void WithoutTheEventsDataFromTheServerTheChristmasButtonLeavesTheHomeScreen()
        {
            StartAtHome();
            RunFor(0.5f);
            // Its start ran: the day it keeps the collected parts for is today.
            Assert.Equal(DateTime.Now.Day, JKSaveUserPrefs.Instance.GetInt("LastDayDate", 0));
            Assert.Null(GameObject.Find("ChristmasBtn"));
            Assert.False(MidenoUIGlobal.ChristmasData);
        }

        [Fact]
        public void AtDeathTheUnpricedReviveOfferIsNotOffered()
        {
            Start();
            PassAgeGate();
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(1);
            RunUntilShown<GDPRSelectionScreen>(5f).transform.Find("selectedButton").GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunUntilShown<IngameHUD>(5f);

            // The tutorial holds the hero before his first obstacle until he jumps.
            RunWhile(() => Contexts.sharedInstance.game.worldEntity.worldTimeScale.scale > 0f, 10f);
            var jump = GameObject.Find("Canvas/HUDLayer/JumpButton").GetComponent<JumpButton>();
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));

            // The store priced no revive offer, so the death goes on to the restore offer.
            RunUntilShown<RestorePlayerScreen>(60f);
            Assert.False(MidenoIapHelper.CanBuyFreeReviveOffer);
            Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
        }
    }
}
