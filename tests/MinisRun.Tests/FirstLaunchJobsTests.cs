/*
 * Follows the first launch from boot: the splash, the first run with its age, gender and GDPR
 * gates and its intro, and a later start that goes straight home. Each test begins with fresh data
 * and GameStart.Run. It then steps frames with PlayerLoop.Tick, RunFor or RunUntilShown until the
 * expected screen is active. Gate choices are checked through the PlayerPrefs keys they write and
 * through the "[VALVATOR]" log lines captured by LogsDuring while an action runs. Screens are
 * driven through direct pointer calls, without raycasts.
 */
using System;
using System.IO;
using System.Linq;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    // The jobs of the first launch, each started as the player starts the game on a fresh data
    // folder.
    public class FirstLaunchJobsTests
    {
        public FirstLaunchJobsTests()
        {
            // Starting in the constructor means every test opens at the boot of a fresh launch.
            Start();
        }

        /// <summary>
        /// Wipes the saved data and boots again, so a test can also call it to restart partway
        /// through.
        /// </summary>
        static void Start()
        {
            Game.FreshData();
            GameStart.Run();
        }



        /// <summary>
        /// Calls every click handler on the target, not only a Button's, so toggles and similar
        /// components react too. The single tick afterwards lets their effects apply. A wrong path
        /// makes Find return null, and the test then fails with an exception.
        /// </summary>
        static void Tap(Component screen, string path)
        {
            var eventData = new PointerEventData(EventSystem.current);
            Transform target = screen.transform.Find(path);
            foreach (IPointerClickHandler handler in target.gameObject.GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(eventData);
            PlayerLoop.Tick();
        }

        /// <summary>
        /// Passes the age gate, picks gender 1 and returns the GDPR screen once it is shown.
        /// </summary>
        static GDPRSelectionScreen PassAgeAndGenderGates()
        {
            PassAgeGate();
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(1);
            return RunUntilShown<GDPRSelectionScreen>(5f);
        }

        /// <summary>
        /// The null default makes a missing key read as null, which the assertions use to tell that
        /// nothing was stored.
        /// </summary>
        static string StoredProviders => PlayerPrefs.GetString("VALVATOR.GdprConsentProviders", null);

        [Fact]
        public void BootShowsTheSplashThenTheFirstRunWithTheGatesAndLaterTheHomeScreen()
        {
            // One tick is enough for the splash to become the HUD.
            PlayerLoop.Tick();
            Assert.IsType<SplashScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);

            RunUntilShown<AgeGateScreen>(5f);
            // The age gate opens over the first run, so by then the HUD is the in-game one.
            Assert.IsType<IngameHUD>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);

            // A counted run, as the intro run saves it: the next start goes home.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            PlayerPrefs.Save();
            // Resetting the loop and replacing Contexts, while the saved prefs stay, stands for a
            // second launch.
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            Assert.Same(RunUntilShown<HomeScreen>(5f), Contexts.sharedInstance.uI.uIEntity.hUD.hud);
            Assert.Null(UnityEngine.Object.FindObjectOfType<InitialStartScene>());
        }

        [Fact]
        public void TheAgeGateRefusesThePlaceholderAndSendsAScrolledToYear()
        {
            AgeGateScreen ageGate = RunUntilShown<AgeGateScreen>(5f);
            // On open, only the placeholder is showing, so OK must neither move on to the gender
            // gate nor save a birth year.
            Assert.False(ageGate.IsAgeSelected);
            ageGate.OnOkClicked();
            RunFor(0.5f);
            Assert.Null(UnityEngine.Object.FindObjectOfType<GenderGateScreen>());
            Assert.False(PlayerPrefs.HasKey("VALVATOR.BirthYear"));

            // Held for a frame, the down arrow scrolls the column, also once the first run's tutorial
            // has stopped time: a later year comes to the middle.
            RunFor(4f);
            // By now the tutorial has stopped time, and the held arrow must still scroll, so
            // scrolling cannot depend on scaled time.
            Assert.Equal(0f, Time.timeScale);
            HoldableButton downArrow = ageGate.transform.Find("downArrowButton").GetComponent<HoldableButton>();
            downArrow.OnPointerDown(new PointerEventData(EventSystem.current));
            PlayerLoop.Tick();
            downArrow.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(2f);
            Assert.True(ageGate.IsAgeSelected);
            ageGate.OnOkClicked();
            RunUntilShown<GenderGateScreen>(5f);
            // The year saved is the one scrolled to the middle, expected to be 2001 after this
            // hold.
            Assert.Equal(2001, PlayerPrefs.GetInt("VALVATOR.BirthYear"));
        }

        [Fact]
        public void TheGenderGateTakesTheChoiceAndMovesOnToGdpr()
        {
            PassAgeGate();
            Assert.False(PlayerPrefs.HasKey("VALVATOR.Gender"));
            RunUntilShown<GenderGateScreen>(5f).GenderSelected(2);

            RunUntilShown<GDPRSelectionScreen>(5f);
            // The chosen gender is saved as the same number passed to GenderSelected.
            Assert.Equal(2, PlayerPrefs.GetInt("VALVATOR.Gender"));
        }

        [Fact]
        public void TheGenderAndTheGdprConsentAskedAndAcceptedAreSentAsDataProtectionEvents()
        {
            // Only lines with " data-protection " are kept, and each is cut at its first double
            // space. Tapping selectedButton accepts the consent.
            var events = LogsDuring(line => line.Contains(" data-protection "), () => Tap(PassAgeAndGenderGates(), "selectedButton")).Select(line => line.Split("  ")[0]);
            Assert.Equal(new[]
            {
                "[VALVATOR] event gender-question data-protection 1",
                "[VALVATOR] event consent-question data-protection auto initial",
                "[VALVATOR] event consent-decision data-protection accepted initial"
            }, events);
        }

        [Fact]
        public void GdprDeclineAndTheProvidersChoicesAreStored()
        {
            Tap(PassAgeAndGenderGates(), "declinedButton");
            Assert.Contains("\"consentProvided\":false", StoredProviders);
            RunUntilShown<IntroController>(5f);

            // A fresh start; the partners link leads to the per-partner list.
            Start();
            GDPRSelectionScreen gdpr = PassAgeAndGenderGates();
            TMP_Text description = gdpr.transform.Find("descriptionText").GetComponent<TMP_Text>();
            // The description's last character is taken to lie inside the partners link. The mouse
            // is placed at its centre in world space, and the pointer-down then finds the link
            // under Input.mousePosition.
            TMP_CharacterInfo link = description.textInfo.characterInfo[description.textInfo.characterCount - 1];
            Input.mousePosition = description.transform.position + (link.bottomLeft + link.topRight) / 2f;
            gdpr.OnPointerDown(new PointerEventData(EventSystem.current));
            GDPRProvidersSelectionScreen providers = RunUntilShown<GDPRProvidersSelectionScreen>(5f);
            Toggle toggle = providers.GetComponentInChildren<GDPRToggleItem>().transform.Find("toggle").GetComponent<Toggle>();
            // The first provider's model, whose consent must follow the toggle.
            AdProvider provider = Contexts.sharedInstance.state.valvaTorEntity.valvaTorGdprAdProviders.providers[0];

            Tap(providers, "selectAllButton");
            Assert.True(toggle.isOn && provider.IsConsentProvided);
            Tap(providers, "unSelectAllButton");
            Assert.False(toggle.isOn || provider.IsConsentProvided);
            // Tapping the single toggle turns the provider's consent back on.
            Tap(providers, "parentForToggles/ToggleTemplate(Clone)/toggle");
            Assert.True(toggle.isOn && provider.IsConsentProvided);
            // Toggling stores nothing; the providers are saved only when the list is submitted.
            Assert.Null(StoredProviders);

            // The partners' answer is sent when the list is submitted.
            var events = LogsDuring(line => line.Contains(" data-protection "), () => Tap(providers, "submitButton"));
            Assert.Contains("\"consentProvided\":true", StoredProviders);
            // A single event is sent, listing the accepted partner and an empty rejected list.
            Assert.Equal(new[] { "[VALVATOR] event preferences-decision data-protection  initial     {\"accepted\":[\"O7ADSDK stand-in\"],\"rejected\":[]} False" }, events);
        }

        [Fact]
        public void ANewUserWithNoRemoteStateGetsNoRestoreChoice()
        {
            Tap(PassAgeAndGenderGates(), "selectedButton");
            var scene = UnityEngine.Object.FindObjectOfType<InitialStartScene>();
            // Over ten frames, neither the restore screen nor its confirmation may appear.
            for (int frame = 0; frame < 10; frame++)
            {
                Assert.False(scene.transform.Find("RestoreScreen").gameObject.activeSelf);
                Assert.False(scene.transform.Find("RestoreConfirmPopup").gameObject.activeSelf);
                PlayerLoop.Tick();
            }
            // The remote state request did receive an answer, with code 200.
            Assert.Equal(200, Contexts.sharedInstance.state.valvaTorEntity.remoteUserState.ResponseCode);
            Assert.True(scene.IntroController.transform.Find("Intro").gameObject.activeSelf);
        }

        [Fact]
        public void TheIntroPlaysThenTheInitialStartSceneUnloadsAndTheRunGoesOn()
        {
            Tap(PassAgeAndGenderGates(), "selectedButton");
            // The intro is checked after 0.1 s, and again after a further 1.5 s.
            Transform intro = RunUntilShown<InitialStartScene>(1f).IntroController.transform.Find("Intro");
            RunFor(0.1f);
            Assert.True(intro.gameObject.activeInHierarchy);

            RunFor(1.5f);
            // By then the initial start scene has unloaded, and the in-game HUD is the current HUD
            // again.
            Assert.Null(UnityEngine.Object.FindObjectOfType<InitialStartScene>());
            Assert.Same(UnityEngine.Object.FindObjectOfType<IngameHUD>(), Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }
    }
}
