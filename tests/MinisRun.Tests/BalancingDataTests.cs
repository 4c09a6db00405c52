/*
 * Checks that loading the balancing sheets fills the state context's balancing entity with maps
 * that agree with one another. The constructor gives each test an empty world. The test then calls
 * the BalancingDataSystems initializer directly, with no scene, and reads characters and
 * companions through DataProviderHelper, as the game does. Cross-references are checked by key:
 * the daily-mission chest id and every mission chest must be gatcha map keys, and every special
 * offer's Iapid must be a shop IAP key.
 */
using I2.Loc;
using Selrolor.MinisRun;
using UnityEngine;
using Xunit;

namespace MinisRun.Tests
{
    public class BalancingDataTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test; without
        /// it, entities left by an earlier test would stay in the shared context.
        /// </summary>
        public BalancingDataTests()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
        }

        [Fact]
        public void TheShippedSheetsFillTheMapsThatARunReads()
        {
            Contexts contexts = Contexts.sharedInstance;
            // Initialize alone fills the maps; no Execute step is needed before reading them.
            new BalancingDataSystems(contexts).Initialize();
            StateEntity balancing = contexts.state.balancingDataEntity;

            // Each character and companion reads as the screens and the run read it: its ability
            // and its upgrade levels from level 1 up.
            Assert.NotEmpty(balancing.characterStaticBalancingData.Map);
            foreach (int id in balancing.characterStaticBalancingData.Map.Keys)
            {
                CSCharacterData character = DataProviderHelper.GetCharData(id);
                // The character's ability name must equal the name the abilities map holds for
                // that ability type, so both sources read the same row.
                Assert.Equal(character.Ability.Name, balancing.abilitiesBalancingData.Names[character.Ability.ABILITYTYPE]);
                // The first upgrade entry must be level 1, so the list is expected to start at the
                // lowest level.
                Assert.Equal(1, character.Upgrades[0].Level);
            }
            Assert.NotEmpty(balancing.companionsStaticBalancingData.Map);
            foreach (int id in balancing.companionsStaticBalancingData.Map.Keys)
                Assert.Equal(1, DataProviderHelper.GetCompData(id).Upgrades[0].Level);

            // Every chest has its name and rewards; the chests that other sheets name exist.
            Assert.All(balancing.gatchaBalancingData.Map.Values, chest => Assert.NotEmpty(chest.RewardsData));
            Assert.All(balancing.gatchaBalancingData.Map.Values, chest => Assert.NotNull(chest.Name));
            // The init config holds the daily mission chest's id as a value, and that value must
            // itself be a chest key.
            Assert.Contains(balancing.initConfigData.Map[EnumSettings.DailyMissionChestId], balancing.gatchaBalancingData.Map.Keys);
            Assert.All(balancing.missionChestsBalancingData.Map.Values, m => Assert.Contains(m.Chestid, balancing.gatchaBalancingData.Map.Keys));
            Assert.All(balancing.specialOffersBalancingData.Map.Values, o => Assert.Contains(o.Iapid, balancing.shopIAPsBalancingData.Map.Keys));

            // The shop names are translated at load, the mission titles when they are shown.
            Assert.All(balancing.shopIAPsBalancingData.Map.Values, iap => Assert.NotNull(iap.Name));
            Assert.All(balancing.shopSoftCurrencyPacksData.Map.Values, pack => Assert.NotNull(pack.Name));
            // Titles stay as translation terms in the map, so the check is that each term
            // resolves.
            Assert.All(balancing.dailyMissionsBalancingData.Map.Values, m => Assert.NotNull(LocalizationManager.GetTranslation(m.Title)));

            Assert.NotEmpty(balancing.missionBalancingData.Map);
            // The endless stage with key 0 must exist and carry a difficulty sequence.
            Assert.NotNull(balancing.endlessStagesBalancingData.Map[0].Difficultysequence);
            // The restore cost entry must hold at least one value.
            Assert.True(balancing.restoreSettingsBalancingData.Map[RestoreSettings.RestoreCost].Length > 0);
        }
    }
}
