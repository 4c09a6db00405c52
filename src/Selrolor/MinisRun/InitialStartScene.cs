/*
 * Hosts the first-run screens: age gate, gender gate, restore, restore confirmation, the two GDPR
 * selections and the intro. Start hides every screen and then publishes this object on a state
 * entity, and the sequence is driven from outside by calls to the Display methods. Each Display
 * method shows one screen; DisplayRestoreScreen also hides both GDPR screens, and DisplayIntro
 * closes everything before playing the intro.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Class responsible for displaying different elements on initial start scene.
    /// </summary>
    public class InitialStartScene : MonoBehaviour
    {
        [SerializeField]
        private AgeGateScreen ageGateScreen;
        [SerializeField]
        private GenderGateScreen genderGateScreen;
        [SerializeField]
        private RestoreScreen restoreScreen;
        [SerializeField]
        private RestoreConfirmPopup restoreConfirmPopup;
        [SerializeField]
        private IntroController introController;
        [SerializeField]
        private GDPRSelectionScreen gdprSelectionScreen;
        [SerializeField]
        private GDPRProvidersSelectionScreen gdprProvidersSelectionScreen;

        public IntroController IntroController { get { return introController; } }

        private void Start()
        {
            ageGateScreen.SetVisible(false);
            genderGateScreen.SetVisible(false);
            restoreScreen.SetVisible(false);
            gdprProvidersSelectionScreen.SetVisible(false);
            gdprSelectionScreen.SetVisible(false);
            restoreConfirmPopup.SetVisible(false);

            // Published only after all screens are hidden, so callers start from an empty scene.
            Contexts.sharedInstance.state.CreateEntity().AddInitialStartSceneDisplayed(this);
        }

        public void DisplayAgeGate()
        {
            ageGateScreen.SetVisible(true);
        }

        public void DisplayGenderGate()
        {
            genderGateScreen.SetVisible(true);
        }

        public void DisplayRestoreScreen()
        {
            gdprProvidersSelectionScreen.SetVisible(false);
            gdprSelectionScreen.SetVisible(false);
            restoreScreen.SetVisible(true);
        }

        public void DisplayRestoreConfirmPopup()
        {
            restoreConfirmPopup.SetVisible(true);
        }

        /// <summary>
        /// The gates, the restore screen and the confirm popup are deactivated outright, while the
        /// GDPR screens are only made invisible.
        /// </summary>
        public void DisplayIntro()
        {
            ageGateScreen.gameObject.SetActive(false);
            genderGateScreen.gameObject.SetActive(false);
            restoreScreen.gameObject.SetActive(false);
            gdprProvidersSelectionScreen.SetVisible(false);
            gdprSelectionScreen.SetVisible(false);
            restoreConfirmPopup.gameObject.SetActive(false);

            introController.PlayIntro();
        }

        public void DisplayGdprSelectionScreen()
        {
            gdprSelectionScreen.SetVisible(true);
        }

        public void DisplayGdprProviderSelectionScreen()
        {
            gdprProvidersSelectionScreen.SetVisible(true);
        }
    }
}
