using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A character as the selection screens show it. Level counts from 1, and Upgrades holds one
    /// entry per level in order, so the entry of the current level is Upgrades[Level - 1] and the
    /// next level's, with its cost, is Upgrades[Level].
    /// </summary>
    public class CSCharacterData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string WelcomeMessage { get; set; }
        public Rarity Rarity { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// The unlocked level from which a character that is not sold for money is available.
        /// </summary>
        public int MinLevel { get; set; }
        public bool Unlocked { get; set; }
        public int OwnedParts { get; set; }
        public AbilitiesBalancingData Ability { get; set; }
        public List<CharactersUpgradesBalancingData> Upgrades { get; set; }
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

        public float GetCurrentUpgradeAbilityDuration()
        {
            return Upgrades[Level - 1].Abilityduration;
        }

        /// <summary>
        /// The current duration at the last level.
        /// </summary>
        public float GetNextUpgradeAbilityDuration()
        {
            return IsNextUpgradeAvailable() ? Upgrades[Level].Abilityduration : GetCurrentUpgradeAbilityDuration();
        }
    }
}
