/*
 * Static queries over the shared contexts that decide tutorial flow. They read the EndlessRunCount
 * and TutorialProgress named entities, the tutorial entity's disabled and initialized flags, and
 * the balancing map that gives each outgame tutorial level its EndlessDone run count. A disabled
 * tutorial makes the unlock and time-to-play checks true, and an uninitialized one makes most
 * checks false. The run count is passed as the level number compared with EndlessDone.
 */
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public static class TutorialHelpers
    {
        public const int SELECT_CHARACTER_TUTORIAL_CHARACTER_ID = 1;
        public const int SELECT_COMPANION_TUTORIAL_COMPANION_ID = 0;
        public const int SHOP_TUTORIAL_CHEST_ENTRY_ID = 1;
        public const int SHOP_TUTORIAL_TUTORIAL_CHEST_ID = 7;
        public const int SELECT_CHARACTER_CHEST_ID = 5;
        public const int SELECT_COMPANION_CHEST_ID = 6;
        public const int UPGRADE_CHARACTER_TUTORIAL_CHARACTER_ID = 0;

        private static readonly int[] endlessRunsWithForcedChest = {1, 2};
        
        /// <summary>
        /// Walks the uI context chain with null checks, so callers get null rather than an
        /// exception when no UI entity or tutorial layer exists yet.
        /// </summary>
        public static TutorialLayer TutorialLayer
        {
            get
            {
                return Contexts.sharedInstance.uI != null
                       && Contexts.sharedInstance.uI.uIEntity != null 
                       && Contexts.sharedInstance.uI.uIEntity.tutorialLayer != null
                    ? Contexts.sharedInstance.uI.uIEntity.tutorialLayer.layer : null;
            }
        }

        public static bool IsFirstRun()
        {
            var runCountEntity = Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();

            return runCountEntity.integer.Amount == 0;
        }

        public static bool ForceChestForEndless()
        {
            var runCountEntity = Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();

            // Checks the upcoming run number. With 0 runs done, 0 + 1 = 1 is in the list, so the
            // chest is forced; with 2 runs done, 2 + 1 = 3 is not, so it is not forced.
            return runCountEntity != null && endlessRunsWithForcedChest.Contains(runCountEntity.integer.Amount + 1);
        }

        public static bool IsTutorialCompleted()
        {
            // Completion means the DailyMissions level has been passed.
            return IsTutorialLevelPassed(TutorialOutgameLevel.DailyMissions);
        }

        public static bool IsTutorialLevelUnlocked(int levelNumber, TutorialOutgameLevel tutorialLevel)
        {
            var unlockData = Contexts.sharedInstance.state.balancingDataEntity
                                     .tutorialOutgameUnlockLevelsBalancingData.Map[tutorialLevel];

            // Unlocked from the threshold onward: with EndlessDone 3, counts of 3 and higher pass
            // and 2 does not.
            return levelNumber >= unlockData.EndlessDone;
        }

        public static bool IsTutorialLevelUnlocked(TutorialOutgameLevel tutorialLevel)
        {
            // With no tutorial entity, or with the tutorial disabled, every level counts as
            // unlocked.
            if (Contexts.sharedInstance.state.tutorialEntity == null)
            {
                return true;
            }
            
            if (Contexts.sharedInstance.state.tutorialEntity.isTutorialDisabled)
            {
                return true;
            }
            
            if (!Contexts.sharedInstance.state.tutorialEntity.isTutorialInitialized)
            {
                return false;
            }

            var runCountEntity = Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();

            // A missing run counter becomes -1, which is below any non-negative threshold.
            return IsTutorialLevelUnlocked(runCountEntity != null ? runCountEntity.integer.Amount : -1, tutorialLevel);
        }

        public static bool IsTutorialActive()
        {
            // Requires both an active step component and a non-null Step in it.
            return Contexts.sharedInstance.state.tutorialEntity.hasTutorialActiveStep
                   && Contexts.sharedInstance.state.tutorialEntity.tutorialActiveStep.Step != null;
        }

        public static bool IsTutorialLevelAvailable(TutorialOutgameLevel tutorialLevel)
        {
            if (!Contexts.sharedInstance.state.tutorialEntity.isTutorialInitialized)
            {
                return false;
            }
            
            // Available means unlocked and not yet passed.
            return IsTutorialLevelUnlocked(tutorialLevel) && !IsTutorialLevelPassed(tutorialLevel);
        }

        public static bool IsTutorialLevelTimeToPlay(TutorialOutgameLevel tutorialLevel)
        {
            if (Contexts.sharedInstance.state.tutorialEntity.isTutorialDisabled)
            {
                return true;
            }
            
            if (!Contexts.sharedInstance.state.tutorialEntity.isTutorialInitialized)
            {
                return false;
            }
            
            var runCountEntity = Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();
            var runCount = runCountEntity != null ? runCountEntity.integer.Amount : -1;
            return IsTutorialLevelTimeToPlay(runCount, tutorialLevel);
        }

        public static bool IsTutorialLevelTimeToPlay(int levelNumber, TutorialOutgameLevel tutorialLevel)
        {
            if (Contexts.sharedInstance.state.tutorialEntity.isTutorialDisabled)
            {
                return true;
            }
            
            if (!Contexts.sharedInstance.state.tutorialEntity.isTutorialInitialized)
            {
                return false;
            }
            
            var unlockData = Contexts.sharedInstance.state.balancingDataEntity
                                     .tutorialOutgameUnlockLevelsBalancingData.Map[tutorialLevel];

            // Unlike IsTutorialLevelUnlocked, this matches only the exact count, so it is true
            // just when the run count equals EndlessDone.
            return levelNumber == unlockData.EndlessDone;
        }

        public static bool IsTutorialLevelPassed(TutorialOutgameLevel tutorialLevel)
        {
            if (!Contexts.sharedInstance.state.tutorialEntity.isTutorialInitialized)
            {
                return false;
            }
            
            var progressEntity = Contexts.sharedInstance.state.GetEntitiesWithName("TutorialProgress").SingleEntity();
            // If the stored JSON yields null, a new TutorialProgressData is used so the lookup
            // still has an object to query.
            var progressData = JsonUtility.FromJson<TutorialProgressData>(progressEntity.stringData.Value)
                               ?? new TutorialProgressData();

            return progressData.IsTutorialLevelPassed(tutorialLevel);
        }
    }
}
