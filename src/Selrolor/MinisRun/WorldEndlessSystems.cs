/*
 * Groups the endless-run systems into one Feature, but only when the configured gameplay type is
 * EndlessRun; otherwise the feature is empty. Systems run in the order they are added. Initialize
 * systems therefore create the world before stage loading, and reactive systems that share the
 * EndlessLevelElementsEmpty trigger run in this listed order.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessSystems : Feature
    {
        public WorldEndlessSystems(Contexts contexts)
        {
            if (IsEndless())
            {
                Add(new WorldEndlessInitSystem(contexts));

                Add(new DifficultySystems(contexts));

                // Stage loading comes after world creation because its load callback writes to
                // gameContext.worldEntity.
                Add(new WorldEndlessLoadStagesSystem(contexts));

                Add(new WorldEndlessDefineAvailableSkinsSystem(contexts));
                Add(new WorldEndlessSelectNewSkinSystem(contexts));
                Add(new WorldEndlessSetInitSkinSystem(contexts));
                Add(new WorldEndlessPrefetchNextSkinSystem(contexts));
                Add(new WorldEndlessLoadNewSkinSystem(contexts));
                Add(new WorldEndlessSetNewSkinSystem(contexts));
                Add(new WorldEndlessInitSpawnSecondSkinSystem(contexts));

                Add(new WorldEndlessUpdateSpeedSystem(contexts));

                Add(new SetupEndlessBgSystem(contexts));

                Add(new SetupTunnelBgSystem(contexts));

                Add(new WorldEndlessCheckLevelElementsEndSystem(contexts));

                Add(new WorldEndlessTakeNewStageSystem(contexts));
                Add(new WorldEndlessGetAvailablePartsSystem(contexts));
                Add(new WorldEndlessDefinePartsQueueSystem(contexts));

                Add(new WorldEndlessCalculateDistanceToCoverSystem(contexts));
                Add(new WorldEndlessTakeNewPartSystem(contexts));
                
                Add(new WorldEndlessAddNewLevelElementsSystem(contexts));

                // Registered after the stage choice and before clean-up, so it still reacts to the
                // same EndlessLevelElementsEmpty addition.
                Add(new WorldEndlessRandomizeTokensSystem(contexts));

                Add(new WorldEndlessAddTunnelEndingsSystem(contexts));

                Add(new WorldEndlessAddInitialPlatformsSystem(contexts));

                // Placed after the stage choice, so a stage change made in the same pass is saved
                // within that pass.
                Add(new WorldEndlessSaveStageUnlockedSystem(contexts));     

                Add(new WorldEndlessRewardSystems(contexts));

                Add(new WorldEndlessSaveRunsSystem(contexts));

                // Clean-up is last so the initial, tutorial and empty flags it clears are still
                // set for the earlier reactive systems in that pass.
                Add(new WorldEndlessCleanUpSystem(contexts));
        }
        }

        private bool IsEndless()
        {
            return SettingsService.SettingsSO.GameplayType.Equals(GameplayType.EndlessRun);
        }
    }
}
