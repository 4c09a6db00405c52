using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A companion as the selection screens show it; levels and upgrades count as for characters
    /// (see CSCharacterData).
    /// </summary>
    public class CSCompanionData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Rarity Rarity { get; set; }
        public int Level { get; set; }
        public bool Unlocked { get; set; }
        public int OwnedParts { get; set; }
        public AbilitiesBalancingData Ability { get; set; }
        public List<CompanionsUpgradesBalancingData> Upgrades { get; set; }
        public CSIapData IapData { get; set; }

        public bool IsNextUpgradeAvailable()
        {
            return Level < Upgrades.Count;
        }

        /// <summary>
        /// 0 at the last level.
        /// </summary>
        public int GetNextUpgradeCostParts()
        {
            return IsNextUpgradeAvailable() ? Upgrades[Level].Upgradecostparts : 0;
        }

        /// <summary>
        /// 0 at the last level.
        /// </summary>
        public int GetNextUpgradeCostSC()
        {
            return IsNextUpgradeAvailable() ? Upgrades[Level].Upgradecostsc : 0;
        }
    }
}
