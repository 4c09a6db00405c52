/*
 * Caches values read from state entities and helpers each time Setup runs, and shares them through
 * one static instance. CreateInstance must run before Instance is used, Setup must run after
 * balancing data and saved state entities exist, and RemoveInstance clears the reference so
 * Instance returns null.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class OptimizationHelper
    {
        private static OptimizationHelper instance;
        public Dictionary<int, AbilityType> relayableCharacters { get; private set; }
        public int companionId { get; private set; }
        public bool companionUnlocked { get; private set; }
        public bool dailyMissionsAvailable { get; private set; }
        public bool missionsAvailable { get; private set; }
        public bool tutorialAvailable { get; private set; }

        public static OptimizationHelper Instance => instance;

        public static void CreateInstance()
        {
            instance = new OptimizationHelper();
        }

        public static void RemoveInstance()
        {
            instance = null;
        }

        public void Setup()
        {
            relayableCharacters = RelayableCharactersProvider.GetRelaybleCharacters();
            bool unlocked = TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.DailyMissions);
            bool seen = DailyMissionsHelper.HasDailyMissionsScreenBeenSeen();
            dailyMissionsAvailable = unlocked && seen;
            missionsAvailable = false;
            // The tutorial counts as available during the intro or while saved tutorial progress
            // is below the number of stages.
            tutorialAvailable = GameIntroHelper.IsIntroTime() || NextTutorialLevel();
            companionId = GetCompIndex();
            companionUnlocked = IsCompanionUnlocked(companionId);
        }

        private bool NextTutorialLevel()
        {
            // Counts the difficulty sequence entries under key 0 of the endless stages data; with
            // 5 entries, saved progress 0 to 4 returns true and 5 returns false.
            var stages = Contexts.sharedInstance.state.balancingDataEntity.endlessStagesBalancingData.Map[0]
                .Difficultysequence.Length;
            var tutorialSavedProgress =
                Contexts.sharedInstance.state.GetEntitiesWithName("TutorialIngameSaveProgress");
            StateEntity stateEntity = tutorialSavedProgress.SingleEntity();
            return stateEntity.integer.Amount < stages;
        }

        private int GetCompIndex()
        {
            var compData = Contexts.sharedInstance.state.GetEntitiesWithName("CompSelectData");
            // -1 marks that no companion selection is stored, and it is passed on to
            // IsCompanionUnlocked as is.
            var index = -1;
            if(compData.Count > 0)
            {
                StateEntity stateEntity = compData.SingleEntity();
                index = stateEntity.integer.Amount;
            }

            return index;
        }

        private bool IsCompanionUnlocked(int compIndex)
        {
            // Null data counts as locked.
            var data = DataProviderHelper.GetCompData(compIndex);
            return data != null && data.Unlocked;
        }
    }
}
