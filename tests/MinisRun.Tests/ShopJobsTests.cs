/*
 * Exercises the shop, the free chest, special offers, currency packs and daily missions from the
 * home screen, on data reset by `Game.FreshData`. Helpers tap a `Button` and then run half a
 * second of frames, open the shop through the home screen's chest handler, and read integer
 * balances or the single free-chest entity from the state context. Tests check both the state
 * context and PlayerPrefs, so a value must reach storage and not only the UI. Several tests run on
 * the real clock, so their time bounds allow a few seconds of slack.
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

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class ShopJobsTests
    {
        public ShopJobsTests()
        {
            Game.FreshData();
        }



        static void Tap(Component button)
        {
            button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
        }

        static ShopScreen OpenShop(HomeScreen home)
        {
            home.OnChestButton();
            RunFor(0.5f);
            // `Assert.IsType` fails if another screen is current, and otherwise returns the screen
            // cast to `ShopScreen`.
            return Assert.IsType<ShopScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
        }

        static int Saved(string name)
        {
            // Expects exactly one state entity with that name and returns its integer amount.
            return Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity().integer.Amount;
        }

        static FreeChest TheFreeChest()
        {
            // LINQ `Single` throws if there is no `FreeChest` entity or more than one.
            return Contexts.sharedInstance.state.GetEntities(StateMatcher.FreeChest).Single().freeChest;
        }

        [Fact]
        public void TheFreeChestWaitStartsOnTheFirstShopVisitAndItOpensOnceItsTimeHasCome()
        {
            // Taken one second early so the lower bound below tolerates the wait starting a moment
            // before or after this point.
            DateTime before = DateTime.Now.AddSeconds(-1);
            OpenShop(StartAtHome());

            // The shipped free chest waits 60 s after the first visit; the time is saved.
            Assert.True(TheFreeChest().IsLocked);
            // The unlock time must lie between 60 s after `before` and 61 s after now, which
            // covers the time spent opening the shop.
            Assert.InRange(TheFreeChest().UnlockTime, before.AddSeconds(60), DateTime.Now.AddSeconds(61));
            Assert.Equal(1, PlayerPrefs.GetInt("FreeChestInitialData"));
            // The time is stored as a `ToBinary` string; parsing it back must give exactly the
            // same `DateTime`.
            Assert.Equal(TheFreeChest().UnlockTime, DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("FreeChestData"))));

            // A later start, by the splash screen, after the saved time: the chest is ready.
            PlayerPrefs.SetString("FreeChestData", DateTime.Now.AddSeconds(-5).ToBinary().ToString());
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            // The edited PlayerPrefs are saved before the restart so the new session reads them.
            PlayerPrefs.Save();
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            // Three seconds of frames let start-up reach the home screen.
            RunFor(3f);
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.False(TheFreeChest().IsLocked);
        }

        [Fact]
        public void TheShopsCloseButtonReturnsToTheHomeScreen()
        {
            ShopScreen shop = OpenShop(StartAtHome());
            Tap(shop.transform.Find("closeButton"));
            Assert.False(shop.gameObject.activeSelf);
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
        }

        [Fact]
        public void TheFreeChestCountsDownInTheShopAndOpensForAVideoAtOnceOrForFreeOnceReady()
        {
            ShopScreen shop = OpenShop(StartAtHome());
            Transform chest = shop.transform.Find("Content/Chests/FreeChest");
            Transform video = chest.Find("videoButton"), open = chest.Find("openButton");
            // The pattern accepts 00:01:00 or 00:00:50 to 00:00:59, so up to ten seconds may have
            // passed since the wait began.
            Assert.Matches("^(00:01:00|00:00:5[0-9])$", chest.Find("timerView/timerText").GetComponent<TextMeshProUGUI>().text);
            Assert.False(open.gameObject.activeSelf);

            // The video plays about a second; the chest then opens (20 to 50 coins) and waits 4 h again.
            Tap(video);
            RunFor(1f);
            Assert.IsType<ChestRevealScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            // The 500 starting coins plus 20 to 50 from the chest give 520 to 550.
            Assert.InRange(Saved("Coins"), 520, 550);
            // The next unlock is about 4 h away, allowing up to 5 s for the opening.
            Assert.InRange(TheFreeChest().UnlockTime, DateTime.Now.AddHours(4).AddSeconds(-5), DateTime.Now.AddHours(4));

            // Ready (the debug panel's skip of the wait): it opens for free and waits again.
            SROptions.Current.ForceFreeChestFinish();
            // Frames after the debug skip let the shop swap the video button for the open button.
            RunFor(0.5f);
            Assert.False(video.gameObject.activeSelf);
            Tap(open);
            // A second opening adds another 20 to 50 coins: from 520 + 20 = 540 up to 550 + 50 =
            // 600.
            Assert.InRange(Saved("Coins"), 540, 600);
            Assert.True(TheFreeChest().IsLocked);
            // Once locked again, the chest offers the video button once more.
            Assert.True(video.gameObject.activeSelf);
        }

        [Fact]
        public void ASpecialOfferRunsOnceACharacterIsUpgradedAndItsPurchaseGoesToBillingWhichAnswersUnpaid()
        {
            HomeScreen home = StartAtHome();
            Assert.False(home.transform.Find("SpecialOfferButtonHolder").gameObject.activeSelf);
            home.OnCharButton();
            RunFor(0.5f);
            // The parts are set through the debug options while the character screen is open,
            // before its upgrade button is tapped.
            SROptions.Current.TomParts = 12;
            RunFor(0.5f);
            // `GetChild(0)` is the first character entry in the scroll list.
            Tap(Contexts.sharedInstance.uI.uIEntity.hUD.hud.transform.Find("ScrollRect/Content").GetChild(0).Find("upgradePart/upgradeButton/button"));

            // Back home with Tom at level 2 and Angela locked: the Angela offer runs for 48 h.
            Input.PressKey(KeyCode.Escape);
            RunFor(1f);
            Transform offer = Contexts.sharedInstance.uI.uIEntity.hUD.hud.transform.Find("SpecialOfferButtonHolder");
            Assert.True(offer.gameObject.activeSelf);
            Assert.NotNull(offer.Find("offerPrefabHolder/SpecialOfferAngela(Clone)"));
            // The offer counts down on the real clock, a few seconds at most since it started.
            Assert.Matches("^(48:00:00|47:59:5[0-9])$", offer.Find("timerView/timerText").GetComponent<TextMeshProUGUI>().text);

            var billing = Game.LogsDuring(line => line.StartsWith("[VALVATOR] purchase"), () => Tap(offer.Find("button")));
            Assert.Equal(new[] { "[VALVATOR] purchase minisrun.unlock.angela: not paid" }, billing);
            // Character 1 stays locked because billing answered not paid.
            Assert.False(DataProviderHelper.GetCharData(1).Unlocked);
        }

        [Fact]
        public void ASpecialOfferWhoseEndTimeHasPassedIsSavedDoneAndItsButtonLeavesTheOpenHomeScreen()
        {
            // The end is set 2 s ahead, so the offer is running at start-up and expires during the
            // test.
            DateTime end = DateTime.Now.AddSeconds(2);
            PlayerPrefs.SetString("SpecialOffersState", JsonUtility.ToJson(new SpecialOffersStateData(new System.Collections.Generic.List<SpecialOfferState>
                { new SpecialOfferState { offerId = 0, offerEndTime = end.DateTimeToUnixTimestamp() } })));
            Transform offer = StartAtHome().transform.Find("SpecialOfferButtonHolder");
            Assert.True(offer.gameObject.activeSelf);

            // The offer ends on the real clock.
            System.Threading.Thread.Sleep(end.AddSeconds(1.2) - DateTime.Now);
            // The sleep ends about 1.2 s after the end time, and the frames that follow let the
            // offer notice it has expired.
            RunFor(0.5f);
            Assert.False(offer.gameObject.activeSelf);
            // The saved state must mark the offer done, not only hide its button.
            Assert.Contains("\"isDone\":true", PlayerPrefs.GetString("SpecialOffersState"));
        }

        [Fact]
        public void TheShopListsTheShippedCoinPacksAndSellsOneForDiamondsOnlyWhileThereAreEnough()
        {
            ShopScreen shop = OpenShop(StartAtHome());
            Transform coins = shop.transform.Find("Content/SoftCurrency");
            // `GetComponentsInChildren` returns buttons in hierarchy order, so `packs[0]` is the
            // first pack listed.
            Button[] packs = coins.GetComponentsInChildren<Button>();
            Assert.Equal("10", coins.GetComponentsInChildren<TextMeshProUGUI>().First().text);
            Assert.Equal(500, Saved("Coins"));
            // Starting with exactly 10 diamonds means one pack spends them all: 10 − 10 = 0
            // diamonds and 500 + 1000 = 1500 coins.
            Assert.Equal(10, Saved("HardCurrency"));

            // The small pack: 1000 coins for 10 diamonds.
            Tap(packs[0]);
            Assert.Equal(1500, Saved("Coins"));
            Assert.Equal(0, Saved("HardCurrency"));
            Assert.Equal(1500, PlayerPrefs.GetInt("Coins"));

            // No diamonds left: refused, nothing changes.
            Tap(packs[0]);
            Assert.Equal(1500, Saved("Coins"));
            Assert.Equal(0, Saved("HardCurrency"));
        }

        [Fact]
        public void ADiamondPackBoughtFromTheShopIsGrantedWhenATestSetsBillingToSucceed()
        {
            ShopScreen shop = OpenShop(StartAtHome());
            Transform diamonds = shop.transform.Find("Content/HardCurrency");
            Assert.Equal("$0.99", diamonds.GetComponentsInChildren<TextMeshProUGUI>().First().text);
            // This static flag makes billing succeed. The `finally` clears it so other tests keep
            // the unpaid answer even if the tap throws.
            VALVATOR.VALVATORPurchaseManager.TestPurchasesSucceed = true;
            try
            {
                Tap(diamonds.GetComponentInChildren<Button>());
            }
            finally
            {
                VALVATOR.VALVATORPurchaseManager.TestPurchasesSucceed = false;
            }

            // The 10 starting diamonds plus the 100 from the pack give 110.
            Assert.Equal(110, Saved("HardCurrency"));
            Assert.Equal(110, PlayerPrefs.GetInt("HardCurrency"));
        }

        [Fact]
        public void TheDailyMissionsScreenShowsTodaysThreeMissionsWithTheirProgress()
        {
            StartAtHome().OnDailyMissionsButton();
            RunFor(0.5f);
            var screen = Assert.IsType<DailyMissionsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());

            // Today's missions are read from the entity named by the daily mission key, not from
            // the screen.
            DailyMissionsCollection dealt = Contexts.sharedInstance.state.GetEntitiesWithName(DailyMissionsSaveDataSystem.dailyMissionKey)
                .SingleEntity().dailyMissionsCollection.Collection;
            string[] texts = screen.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text).ToArray();
            Assert.Equal(3, dealt.DailyMissions.Length);
            // Each mission's progress shows as "0/" plus its goal, written with spaces by
            // `NumbersHelper`.
            foreach (DailyMissionData mission in dealt.DailyMissions)
                Assert.Contains("0/" + NumbersHelper.GetNumberSplitedBySpaces(mission.MissionData.Dailymissiongoal), texts);
        }
    }
}
