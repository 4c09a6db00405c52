/*
 * Groups the balancing-data loaders into one Entitas Feature. The loaders are added only when the
 * shared state context is not yet flagged as holding balancing data. When that flag is set, the
 * feature contains no systems. The loaders all write components onto the single balancing-data
 * entity, and each one returns early if its component is already there.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class BalancingDataSystems : Feature
    {
        public BalancingDataSystems (Contexts contexts) : base ("Balancing Data Systems")
        {
            // This check reads Contexts.sharedInstance rather than the contexts argument, so it
            // depends on the shared instance's flag at construction time.
            if (!Contexts.sharedInstance.state.isBalancingData)
            {
                // Entitas runs Initialize in the order systems are added. Any loader that reads
                // another loader's component must therefore stay after it in this list.
                Add(new BalancingDataLoadEventsLanguaugeSystem(contexts));
                Add(new BalancingDataEconomySystem(contexts));
                Add(new BalancingDataMissionSystem(contexts));
                Add(new BalancingDataChapterSystem(contexts));
                Add(new BalancingDataCharactersSystem(contexts));
                Add(new BalancingDataChestsSystem(contexts));
                Add(new BalancingDataAbilitiesSystem(contexts));
                Add(new BalancingDataMissionChestSystem(contexts));
                Add(new BalancingDataCompanionsSystem(contexts));
                Add(new BalancingDataShopIAPsSystem(contexts));
                Add(new BalancingDataShopSoftCurrencyPacksSystem(contexts));
                Add(new BalancingDataDailyMissionsSystem(contexts));
                Add(new BalancingDataTutorialOutgameUnlockLevelsSystem(contexts));
                Add(new BalancingPrivacyAndLegalSystem(contexts));
                Add(new BalancingDataValvaTorSystem(contexts));
                Add(new BalancingDataRestoreSettingsSystem(contexts));
                Add(new BalancingDataStaminaSettingsSystem(contexts));
                Add(new BalancingDataEndlessStagesSystem(contexts));
                Add(new BalancingDataWorldSkinsSystem(contexts));
                Add(new BalancingDataTrophyLevelsSystem(contexts));
                Add(new BalancingDataLocalNotificationsSystem(contexts));
                Add(new BalancingDataSpecialOffersSystem(contexts));
                Add(new BalancingDataDifficultyLevelsSettingsSystem(contexts));
            }
        }
    }
}
