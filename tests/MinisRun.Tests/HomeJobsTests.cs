/*
 * Drives the home screen and the screens it opens as a player would. The constructor gives each
 * test a fresh data folder, a seeded world and new contexts. Each test then starts at home and
 * either taps buttons or calls screen handlers, running half a second of frames after each so the
 * UI systems can act on the request. Results are read from three places: the HUD held by the UI
 * context, saved state entities looked up by name, and the preview prefabs cloned under the
 * screen. Tests that start at home a second time keep the same data folder, which is how they show
 * that a choice was saved.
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
    public class HomeJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own data folder,
        /// seeded random draws and contexts.
        /// </summary>
        public HomeJobsTests()
        {
            Game.FreshData();
        }


        /// <summary>
        /// Reads the screen the UI context holds as its HUD. It fails the test unless that screen
        /// is of type T, and returns it typed so its handlers can be called.
        /// </summary>
        static T Hud<T>() where T : BaseDialog
        {
            return Assert.IsType<T>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }


        // A tap on the button, then half a second of frames.
        static void Tap(Component button)
        {
            // Calls the Button's pointer-click handler directly, so no raycast or event system
            // input is needed to deliver the tap.
            button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
        }

        /// <summary>
        /// Calls a screen handler directly instead of finding its button, then gives the request
        /// the same half second to be handled.
        /// </summary>
        static void Click(Action click)
        {
            click();
            RunFor(0.5f);
        }

        static void Back()
        {
            // Escape is pressed through the input of the game loop. The half second lets the
            // screen it leads to settle before the next assertion.
            Input.PressKey(KeyCode.Escape);
            RunFor(0.5f);
        }

        /// <summary>
        /// Saved values are state entities indexed by name. The caller expects exactly one entity
        /// under that name and reads its component.
        /// </summary>
        static StateEntity Saved(string name)
        {
            return Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity();
        }

        /// <summary>
        /// Looks under the child at the given path for the one descendant whose name ends in
        /// (Clone), meaning the prefab spawned to show the current choice, such as UITom(Clone)
        /// under firstChar. Returns null when there is none, and SingleOrDefault throws when there
        /// are two.
        /// </summary>
        static string Shown(Component holder, string path)
        {
            return holder.transform.Find(path).GetComponentsInChildren<Transform>().Select(t => t.name).SingleOrDefault(name => name.EndsWith("(Clone)"));
        }

        [Fact]
        public void TheHomeScreenShowsTheProgressAndItsButtonsOpenWhatTheyAreSentTo()
        {
            // These values are saved before the start: a high score the screen must format, and
            // companion id 1, which the home screen shows as the Dragon.
            PlayerPrefs.SetInt("EndlessHighScore", 12345);
            PlayerPrefs.SetInt("CompSelectData", 1);
            HomeScreen home = StartAtHome();

            // The score is grouped by threes with a space: 12345 shows as 12 345.
            Assert.Equal("12 345", home.transform.Find("highScoreText").GetComponent<TextMeshProUGUI>().text);
            var currencies = UnityEngine.Object.FindObjectOfType<CurrencyAndExperienceScreen>();
            // Empty texts are dropped, so only the two counters of a fresh profile are compared;
            // the first one is its 500 coins.
            Assert.Equal(new[] { "500", "10" }, currencies.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text).Where(t => t != "").ToArray());
            // With no saved character choice, Tom is the first character shown.
            Assert.Equal("UITom(Clone)", Shown(home, "firstChar"));
            Assert.Equal("UIDragon(Clone)", Shown(home, "SelectedCompParent"));

            // The shop and settings screens are checked through FindCurrentScreen, while the
            // character, companion and globe screens are checked through the HUD entity.
            Click(home.OnChestButton);
            Assert.IsType<ShopScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            Back();
            Click(home.OnSettingsButton);
            Assert.IsType<SettingsScreen>(Contexts.sharedInstance.uI.FindCurrentScreen());
            Back();
            // Going back from each opened screen returns to the same HomeScreen instance.
            Assert.Same(home, Contexts.sharedInstance.uI.FindCurrentScreen());

            Click(home.OnCharButton);
            Hud<CharSelectScreen>();
            Back();
            // Each handler is called on the HomeScreen that the HUD holds at that moment.
            Click(Hud<HomeScreen>().OnCompButton);
            Hud<CompSelectScreen>();
            Back();
            Click(Hud<HomeScreen>().OnGlobeButton);
            Hud<LevelCollectionScreen>();
            Back();
            Click(Hud<HomeScreen>().OnEndlessButton);
            Hud<IngameHUD>();
            // The endless button also sets the gameplay type in the shared settings asset before
            // the run's HUD shows.
            Assert.Equal(GameplayType.EndlessRun, SettingsService.SettingsSO.GameplayType);
        }

        [Fact]
        public void AnUnlockedLandStartsARunInItAndALockedOneIsRefused()
        {
            Click(StartAtHome().OnGlobeButton);
            Transform lands = Hud<LevelCollectionScreen>().transform.Find("landsContainer");

            // At trophy level 0 only the first land is open.
            Tap(lands.Find("Land1"));
            // A refused tap opens no preview.
            Assert.Null(UnityEngine.Object.FindObjectOfType<LandsPreviewScreen>());

            Tap(lands.Find("Land0"));
            var preview = UnityEngine.Object.FindObjectOfType<LandsPreviewScreen>();
            // The preview of an open land shows its go part and hides the locked part.
            Assert.True(preview.transform.Find("goPart").gameObject.activeSelf);
            Assert.False(preview.transform.Find("lockedPart").gameObject.activeSelf);

            // The extra second of frames lets the mission start before the run's HUD and the world
            // skin are read.
            Tap(preview.transform.Find("goPart/goButton"));
            RunFor(1f);
            Hud<IngameHUD>();
            // Land0's run uses the city street skin, read from the mission data of the world
            // entity.
            Assert.Equal("_CityStreet", Contexts.sharedInstance.game.worldEntity.missionData.MissionData.Worldskin);
        }

        [Fact]
        public void ThePvEGoButtonLeadsNowhereAsItsHandlerIsEmpty()
        {
            HomeScreen home = StartAtHome();

            Click(home.OnGoButton);

            // The home screen stays current and no world selection screen appears.
            Assert.Same(home, Contexts.sharedInstance.uI.FindCurrentScreen());
            Assert.Null(UnityEngine.Object.FindObjectOfType<WorldSelectScreen>());
            // HomeScreenInputSystem took the request and did nothing with it.
            Assert.True(Contexts.sharedInstance.uI.GetGroup(UIMatcher.UIOpenPvE).GetSingleEntity().isDestroyed);
            // No scene change was requested either.
            Assert.Empty(Contexts.sharedInstance.uI.GetGroup(UIMatcher.ChangeScene).GetEntities());
        }

        [Fact]
        public void ASelectedCharacterIsSavedAndShownAfterARestart()
        {
            Click(StartAtHome().OnCharButton);
            var screen = Hud<CharSelectScreen>();
            // Angela is unlocked by her first parts, as the debug panel gives them.
            Click(() => SROptions.Current.AngelaParts = 10);
            // NextScreen moves the snap scroll one card on, to Angela. The second of frames lets
            // the snap finish before selecting.
            screen.transform.Find("ScrollRect").GetComponent<ScrollSnapRect>().NextScreen();
            RunFor(1f);
            Tap(screen.transform.Find("selectButton"));
            // The selection is saved as Angela's id, 1.
            Assert.Equal(1, Saved("FirstCharSelectData").integer.Amount);

            // A second start from the same data folder reads the saved choice: Angela comes first,
            // and Tom, who was first before, moves to second.
            HomeScreen home = StartAtHome();
            Assert.Equal("UIAngela(Clone)", Shown(home, "firstChar"));
            Assert.Equal("UITom(Clone)", Shown(home, "secondChar"));
        }

        [Fact]
        public void ASelectedCompanionIsSavedAndShownAfterARestart()
        {
            Click(StartAtHome().OnCompButton);
            var screen = Hud<CompSelectScreen>();
            // The Unicorn (id 0) comes first; the Dragon (id 1) is the next page.
            screen.transform.Find("ScrollRect").GetComponent<ScrollSnapRect>().NextScreen();
            RunFor(1f);
            // The card on the page scrolled to is checked by its title before it is selected.
            Assert.Equal("DRAGON", screen.GetComponentsInChildren<CompCard>()[1].GetComponentInChildren<TextMeshProUGUI>().text);
            Tap(screen.transform.Find("selectButton"));
            // The companion choice is saved as the Dragon's id, 1.
            Assert.Equal(1, Saved("CompSelectData").integer.Amount);

            HomeScreen home = StartAtHome();
            Assert.Equal("UIDragon(Clone)", Shown(home, "SelectedCompParent"));
        }

        [Fact]
        public void AnUpgradeWithEnoughCoinsAndPartsRaisesTheLevelAndTakesThePriceAndWithoutPartsIsRefused()
        {
            Click(StartAtHome().OnCharButton);
            // Tom's card is the first child of the scroll content.
            Transform card = Hud<CharSelectScreen>().transform.Find("ScrollRect/Content").GetChild(0);
            Transform upgradeButton = card.Find("upgradePart/upgradeButton/button");

            // Tom's first upgrade costs 200 coins and 10 parts; he has 500 coins and no parts.
            Tap(upgradeButton);
            // The tap without parts is refused: the level stays at 1 and the coins stay at 500.
            Assert.Equal(1, Saved("CharUpgradeData0").integer.Amount);
            Assert.Equal(500, Saved("Coins").integer.Amount);

            // This debug panel option sets Tom's parts to 12, enough for the 10 the upgrade needs.
            Click(() => SROptions.Current.TomParts = 12);
            Tap(upgradeButton);
            Assert.Equal(2, Saved("CharUpgradeData0").integer.Amount);
            // Worked: 500 - 200 leaves 300 coins, and 12 - 10 leaves 2 parts.
            Assert.Equal(300, Saved("Coins").integer.Amount);
            Assert.Equal(2, Saved("CharPartsData0").integer.Amount);
            // The card shows the parts towards the next level.
            Assert.Equal("2/20", card.Find("partsBar/counterText").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void ACompanionUpgradeWithEnoughCoinsAndPartsRaisesItsLevelAndWithoutPartsIsRefused()
        {
            Click(StartAtHome().OnCompButton);
            Transform screen = Hud<CompSelectScreen>().transform;
            // The Dragon is on the second page.
            screen.Find("ScrollRect").GetComponent<ScrollSnapRect>().NextScreen();
            RunFor(1f);

            // The Dragon's first upgrade costs 200 coins and 10 parts; it has 500 coins and no parts.
            Tap(screen.Find("upgradeButton"));
            // Companion data is saved under the companion's id, 1 for the Dragon.
            Assert.Equal(1, Saved("CompUpgradeData1").integer.Amount);
            Assert.Equal(500, Saved("Coins").integer.Amount);

            Click(() => SROptions.Current.DragonParts = 12);
            Tap(screen.Find("upgradeButton"));
            Assert.Equal(2, Saved("CompUpgradeData1").integer.Amount);
            Assert.Equal(300, Saved("Coins").integer.Amount);
            Assert.Equal(2, Saved("CompPartsData1").integer.Amount);
            // After the upgrade, the cost shown is the next level's, 500.
            Assert.Equal("500", screen.Find("upgradeCostText").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void AnEpicChestBoughtWithDiamondsUnlocksAngelaWithHerFirstParts()
        {
            Click(StartAtHome().OnChestButton);
            // This debug panel option sets the diamonds to 50 before the epic chest is bought.
            Click(() => SROptions.Current.HardCurrency = 50);
            Tap(Contexts.sharedInstance.uI.FindCurrentScreen().transform.Find("Content/Chests/entryButtons2"));

            // Buying the chest unlocks character 1 at once.
            Assert.True(DataProviderHelper.GetCharData(1).Unlocked);
            // The new character's parts are revealed first.
            GeneratedReward first = Contexts.sharedInstance.state.GetEntities(StateMatcher.BoughtChestPrepared).Single().boughtChestPrepared.PreparedChestRewards[0];
            Assert.True(first.IsNew);
            Assert.Equal((ItemType.Character, 1), (first.Type, first.Index));
            // The unlock is also saved as JSON under NewCharactersUnlocked, listing id 1.
            Assert.Equal(new[] { 1 }, JsonUtility.FromJson<NewUnlocksData>(Saved("NewCharactersUnlocked").stringData.Value).UnlockedIds);
        }
    }
}
