/*
 * Shows the result of an endless run. The first SetData gathers the player's collected chests,
 * whether a new land was unlocked and the world score, and hands them to the progression bar. It
 * then fires the show animation and initializes the coin, score, camera, button and chest widgets,
 * each given this screen. isInitialized is never cleared here, so later SetData calls on the same
 * instance only refresh the notifications.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class EndlessWinScreen : BaseScreen
    {
        [SerializeField] private WinScreenCharacter character = default;
        [SerializeField] private WinScreenCoins coins = default;
        [SerializeField] private EndlessWinScreenScore score = default;
        [SerializeField] private WinScreenButtons buttons = default;
        [SerializeField] private WinScreenChest chest = default;
        [SerializeField] private WinScreenCameraDisabler cameraDisabler = default;
        [SerializeField] private WinScreenTrophyProgressionBar progressionBar = default;
        /// <summary>
        /// Updated on every SetData; null array slots are skipped.
        /// </summary>
        [SerializeField] private Notification[] notifications = default;

        [SerializeField] private RectTransform homePosition = default;
        [SerializeField] private RectTransform trophyParticlesStartPosition = default;
        [SerializeField] private RectTransform trophyParticlesMiddlePosition = default;

        //Animations
        private const string ANIMATION_SHOW_RESULT_TRIGGER = "PlayResultScreenAnimation";

        private Animator animator;
        private MissionsBalancingData missionData;

        private GameEntity player;
        private GameEntity world;
        private List<Rarity> chestsList;

        private bool isNewLandUnlocked;
        private bool isChestWon;
        private bool isInitialized;

        public RectTransform HomePosition => homePosition;

        public override ScreenId Id => ScreenId.EndlessWinScreen;

        protected override void Setup()
        {
            base.Setup();
            animator = GetComponent<Animator>();
        }

        public override void SetData(UIEntity parameters)
        {
            if (!isInitialized)
            {
                // Setup character
                character.Init(parameters);

                isInitialized = true;
                player = Contexts.sharedInstance.game.playerEntity;
                world = Contexts.sharedInstance.game.worldEntity;

                chestsList = new List<Rarity>();

                // When the player entity has a collected list, the screen shares that same list
                // object. Otherwise a tutorial-forced endless run gets one Common chest, and any
                // other run gets an empty list.
                if (player.hasChestsCollectedList)
                {
                    chestsList = player.chestsCollectedList.ChestsList;
                }
                else if (TutorialHelpers.ForceChestForEndless())
                {
                    chestsList.Add(Rarity.Common);
                }

                // Any chest at all counts as a win for the button and chest widgets.
                isChestWon = chestsList.Count > 0;
                // A new land counts as unlocked when the trophy level rose, for example
                // CurrentLevel 4 against LastLevel 3.
                isNewLandUnlocked = parameters.uITrophyProgressionStateResponse.Data.CurrentLevel > parameters.uITrophyProgressionStateResponse.Data.LastLevel;

                // Setup progression bar
                int collectedTrophies = Contexts.sharedInstance.game.worldEntity.score.Value;

                // Trophy particle positions, start first and middle second, in the order the
                // progression bar receives them.
                var trophyCountersPositions = new List<RectTransform>();
                trophyCountersPositions.Add(trophyParticlesStartPosition);
                trophyCountersPositions.Add(trophyParticlesMiddlePosition);

                progressionBar.Init(this, parameters, collectedTrophies, isChestWon, isNewLandUnlocked, trophyCountersPositions);

                AnimateEverything();
            }

            RefreshNotifications(parameters);
        }

        /// <summary>
        /// The show trigger and all widget inits run in the same call. The buttons receive
        /// RefreshScreen as their callback.
        /// </summary>
        private void AnimateEverything()
        {
            // Setup and animate currency and score screen widgets
            animator.SetTrigger(ANIMATION_SHOW_RESULT_TRIGGER);
            coins.Init(this, false);
            score.Init(this);
            cameraDisabler.Init(this);
            buttons.Init(this, isChestWon, isNewLandUnlocked, 1, RefreshScreen);
            chest.Init(this, animator, chestsList, isChestWon);
        }

        /// <summary>
        /// Asks for a screen refresh by creating a UI entity flagged isRefreshScreen.
        /// </summary>
        private void RefreshScreen()
        {
            uiContext.CreateEntity().isRefreshScreen = true;
        }

        private void RefreshNotifications(UIEntity parameters)
        {
            foreach (var notification in notifications)
            {
                if (null == notification)
                {
                    continue;
                }

                notification.SetData(parameters);
            }
        }
    }
}
