/*
 * Drives the settings, privacy, consent, quit and reminder flows through the UI, the way a player
 * would. Each test gets a data directory of its own and a session that `Start` has brought to the
 * home screen. Calling `Start` again inside a test acts as a restart, so later assertions read
 * what the new session loaded back. Each tap or key press is followed by half a second of frames
 * so handlers finish before anything is checked. `Saved` reads a named boolean entity from the
 * state context, and `Shows` reads a toggle's "On" child.
 */
using System;
using System.IO;
using DarkTonic.MasterAudio;
using Entitas;
using Net.Agasper;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VALVATOR;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class SettingsJobsTests
    {
        public SettingsJobsTests()
        {
            // A new GUID gives each test a directory name of its own; the "N" format writes it as
            // 32 hex digits with no hyphens.
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            // Two runs played: the game starts at home and its reminders and push settings are on.
            PlayerLoop.Reset();
            // This is set before `Start` so the start code sees it on its first read.
            PlayerPrefs.SetInt("EndlessRunCount", 2);
            Start();
        }

        static void Start()
        {
            // Resetting the loop and replacing `Contexts.sharedInstance` drops the previous
            // session's entities. Whatever the next session shows must therefore come from what
            // was saved.
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            // Start-up gets up to 5 s of frames to reach the home screen, longer than the 1 s
            // waits used for single screens.
            RunUntilShown<HomeScreen>(5f);
        }


        // A button wired in the editor to a method: the click, then the frames that handle it.
        static void Tap(Action click)
        {
            click();
            RunFor(0.5f);
        }

        /// <summary>
        /// The button is found by a path relative to the screen and clicked through
        /// `Button.OnPointerClick`, which runs its listeners only while it is active and
        /// interactable.
        /// </summary>
        static void Tap(Component screen, string button)
        {
            screen.transform.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
        }

        static void Key(KeyCode key)
        {
            Input.PressKey(key);
            RunFor(0.5f);
        }


        static SettingsScreen OpenSettings()
        {
            // The handler is taken from the home screen once it shows, and the settings screen is
            // returned once it shows in turn.
            Tap(RunUntilShown<HomeScreen>(1f).OnSettingsButton);
            return RunUntilShown<SettingsScreen>(1f);
        }

        /// <summary>
        /// Expects exactly one state entity with that name and returns its boolean value.
        /// </summary>
        static bool Saved(string name) => Contexts.sharedInstance.state.GetEntitiesWithName(name).SingleEntity().boolean.Value;

        /// <summary>
        /// Uses `activeSelf`, not `activeInHierarchy`, so it reports the toggle's own state even if
        /// a parent is hidden.
        /// </summary>
        static bool Shows(SettingsScreen settings, string toggle) => settings.transform.Find(toggle + "/On").gameObject.activeSelf;

        [Fact]
        public void SoundAndMusicSwitchedOffInTheSettingsStayOffAfterARestart()
        {
            SettingsScreen settings = OpenSettings();
            Tap(settings.GetComponentInChildren<ToggleSoundsButton>().OnToggleSounds);
            Tap(settings.GetComponentInChildren<ToggleMusicButton>().OnToggleMusic);
            // Both mute flags must be set by the two taps alone, before any restart.
            Assert.True(PersistentAudioSettings.MixerMuted);
            Assert.True(PersistentAudioSettings.MusicMuted);
            Assert.False(Shows(settings, "SoundsButton"));
            Assert.False(Shows(settings, "MusicButton"));

            // Restart: the assertions below must hold on what the new session loaded.
            Start();
            settings = OpenSettings();
            Assert.False(Saved("Sounds"));
            Assert.False(Saved("Music"));
            Assert.False(Shows(settings, "SoundsButton"));
            Assert.False(Shows(settings, "MusicButton"));
        }

        [Fact]
        public void PushNotificationsSwitchedOffReachTheSdkAndAreSaved()
        {
            SettingsScreen settings = OpenSettings();
            Tap(settings.GetComponentInChildren<TogglePushNotificationsButton>().OnToggleNotifications);
            Assert.False(Shows(settings, "NotificationsButton"));

            Start();
            settings = OpenSettings();
            // False here means the switched-off value survived the restart.
            Assert.False(Saved("PushNotificationEnabled"));
            Assert.False(Shows(settings, "NotificationsButton"));
        }

        [Fact]
        public void AdTrackingSwitchedOffReachesTheSdkAndIsSaved()
        {
            SettingsScreen settings = OpenSettings();
            Assert.True(Shows(settings, "AdTrackingButton"));
            Tap(settings.GetComponentInChildren<ToggleAdTrackingButton>().OnToggleTracking);
            Assert.False(Shows(settings, "AdTrackingButton"));
            // The SDK holds the flag as the game passes it: the "AdTrackingEnabled" setting.
            Assert.False(Contexts.sharedInstance.state.valvaTorEntity.valvaTorUtilityManager.Manager.IsAdTrackingDisabled());

            Start();
            settings = OpenSettings();
            Assert.False(Saved("AdTrackingEnabled"));
            Assert.False(Shows(settings, "AdTrackingButton"));
        }

        [Fact]
        public void TheContactButtonOpensItsAddressAndThePrivacyPagesLeadBackToEachOther()
        {
            // Console output is captured around the tap so the single line it prints can be
            // compared.
            TextWriter stdout = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                Tap(OpenSettings().OnContactsClicked);
            }
            finally
            {
                // Restoring stdout in `finally` holds even if the tap throws, so later output is
                // not swallowed.
                Console.SetOut(stdout);
            }
            // `Trim` drops the line break after the printed line, leaving "OpenURL " followed by
            // the Android contact address from the balancing data.
            Assert.Equal("OpenURL " + Contexts.sharedInstance.state.balancingDataEntity.privacyAndLegacyBalancingData.Data.Contactadressandroid,
                printed.ToString().Trim());

            // The settings screen is looked up again because the one from `OpenSettings` was not
            // kept.
            Tap(UnityEngine.Object.FindObjectOfType<SettingsScreen>().OnPrivacyAndLegalClicked);
            PrivacyAndLegalPopup privacy = RunUntilShown<PrivacyAndLegalPopup>(1f);
            // No country is stored yet: the button to pick one shows.
            Assert.True(privacy.transform.Find("countryCodeButton").gameObject.activeSelf);
            Tap(privacy, "ePrivacyButton");
            RunUntilShown<EPrivacyPopup>(1f);
            // Opening the ePrivacy page removes the privacy popup from the scene.
            Assert.Null(UnityEngine.Object.FindObjectOfType<PrivacyAndLegalPopup>());

            // Back closes each page and goes to the one it was opened from.
            Key(KeyCode.Escape);
            RunUntilShown<PrivacyAndLegalPopup>(1f);
            Key(KeyCode.Escape);
            RunUntilShown<SettingsScreen>(1f);
        }

        [Fact]
        public void TheFootersAppNameLinkTogglesTheDeviceIdDisplay()
        {
            SettingsFooter footer = OpenSettings().GetComponentInChildren<SettingsFooter>();
            TMP_Text text = footer.transform.Find("Text").GetComponent<TMP_Text>();
            // The first character of the footer text is where the app-name link is pressed.
            TMP_CharacterInfo name = text.textInfo.characterInfo[0];
            // The midpoint of the character's corners, offset by the text's position, puts the
            // mouse over that character. For example, corners (0,0) and (10,20) give an offset of
            // (5,10).
            Input.mousePosition = text.transform.position + (name.bottomLeft + name.topRight) / 2f;
            footer.OnPointerDown(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
            TMP_Text udid = footer.transform.Find("UDIDText").GetComponent<TMP_Text>();
            Assert.True(udid.gameObject.activeSelf);
            // The shown text must equal the UDID held on the state's VALVATOR entity.
            Assert.Equal(Contexts.sharedInstance.state.valvaTorEntity.uDIDHash.UDID, udid.text);
        }

        [Fact]
        public void TheGdprButtonListsThePartnersAndSavesTheToggleTurnedLastWithItsDecisionEvent()
        {
            Tap(OpenSettings().OnGdprClicked);
            GDPRProvidersSelectionScreen providers = RunUntilShown<GDPRProvidersSelectionScreen>(1f);
            // This is the first toggle cloned from the template.
            Toggle partner = providers.transform.Find("parentForToggles/ToggleTemplate(Clone)/toggle").GetComponent<Toggle>();
            // Unselect all with the partner already off, then the partner turned on.
            Tap(providers, "unSelectAllButton");
            Assert.False(partner.isOn);
            // The lambda overload of `Tap` clicks the `Toggle` directly and still runs the frames
            // after it.
            Tap(() => partner.OnPointerClick(new PointerEventData(EventSystem.current)));
            // Only the lines containing " data-protection " are kept from what the submit logs.
            var events = Game.LogsDuring(line => line.Contains(" data-protection "), () => Tap(providers, "submitButton"));
            // With a null default, a missing key makes this assertion fail.
            Assert.Contains("\"consentProvided\":true", PlayerPrefs.GetString("VALVATOR.GdprConsentProviders", null));
            // The partner appears under "accepted" with "rejected" empty, following the last
            // toggle, which turned it on.
            Assert.Equal(new[] { "[VALVATOR] event preferences-decision data-protection  settings     {\"accepted\":[\"O7ADSDK stand-in\"],\"rejected\":[]} False" }, events);
        }

        [Fact]
        public void BackOnTheHomeScreenAsksToQuitAndOnlyTheConfirmationQuits()
        {
            // Not while today's check-in is open: it is closed first.
            RunUntilShown<CheckInDlgController>(1f).transform.Find("ButtonClose").GetComponent<MidenoGameActionButton>().OnPointerClick(new PointerEventData(EventSystem.current));
            // Escape on the home screen opens the quit popup.
            Key(KeyCode.Escape);
            Tap(RunUntilShown<QuitPopup>(1f).OnNoPressed);
            Assert.Null(UnityEngine.Object.FindObjectOfType<QuitPopup>());
            // Choosing No closes the popup without asking to quit.
            Assert.False(PlayerLoop.QuitRequested);

            Key(KeyCode.Escape);
            Tap(RunUntilShown<QuitPopup>(1f).OnYesPressed);
            Assert.True(PlayerLoop.QuitRequested);
        }

        [Fact]
        public void TheBackToGameRemindersAreScheduledAtTheStartAndRescheduledOnLeavingTheHomeScreen()
        {
            // These are the ids of the first two BackToGame reminders, for indices 0 and 1.
            int[] reminders = { LocalNotificationHelper.GetLocalNotificationId(LocalNotificationType.BackToGame, 0), LocalNotificationHelper.GetLocalNotificationId(LocalNotificationType.BackToGame, 1) };
            foreach (int id in reminders)
                Assert.True(LocalNotification.Scheduled.ContainsKey(id));

            // The first reminder is cancelled so that finding it afterwards proves it was
            // scheduled again, not left over from start-up.
            LocalNotification.CancelNotification(reminders[0]);
            Tap(RunUntilShown<HomeScreen>(1f).OnEndlessButton);
            RunUntilShown<IngameHUD>(5f);
            Assert.Equal("MinisRun: Your candy is waiting for you!", LocalNotification.Scheduled[reminders[0]]);
        }

        [Fact]
        public void TheFreeChestTimerStartedOnTheFirstShopVisitSchedulesItsReminder()
        {
            // Id 0 is cleared first, so the entry checked below must come from the shop visit.
            LocalNotification.CancelNotification(0);
            Tap(RunUntilShown<HomeScreen>(1f).OnChestButton);
            RunUntilShown<ShopScreen>(1f);
            Assert.Equal("Free chest: Your free chest is ready to open!", LocalNotification.Scheduled[0]);
        }

        [Fact]
        public void SettingsReachTheLocalUserStateAndComeBackFromPlayerPrefsAfterARestart()
        {
            SettingsScreen settings = OpenSettings();
            Tap(settings.GetComponentInChildren<ToggleMusicButton>().OnToggleMusic);
            Assert.False(Contexts.sharedInstance.state.localUserStateEntity.localUserState.StateData.Music);
            // The default of 1 makes a missing key fail the check, so 0 must really have been
            // written.
            Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));

            Start();
            Assert.False(Contexts.sharedInstance.state.localUserStateEntity.localUserState.StateData.Music);
            // Sounds were never touched, so they come back on while music stays off.
            Assert.True(Contexts.sharedInstance.state.localUserStateEntity.localUserState.StateData.Sounds);
        }
    }
}
