/*
 * One reward row for a chest, deserialized with group, item type and rarity stored as strings.
 * Each enum property returns a value assigned through its setter if there is one, and otherwise
 * parses the stored string on every read without caching it. ConvertToChestRewardData reads those
 * properties, so a string that names no enum member makes Enum.Parse throw during conversion
 * rather than during deserialization.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ChestContentOverrideConfig
    {
        [SerializeField] private int id;
        [SerializeField] private string gT;
        /// <summary>
        /// Nullable so that a setter value takes precedence over the serialized string. This field
        /// is not serialized itself.
        /// </summary>
        private GroupType? grouptype;
        [SerializeField] private string iT;
        private ItemType? itemtype;
        [SerializeField] private string r;
        private Rarity? rarity;
        [SerializeField] private int i;
        [SerializeField] private float p;
        [SerializeField] private int aMin;
        [SerializeField] private int aMax;

        public int Chestid
        {
            get { return id; }
            set { id = value; }
        }

        public GroupType GroupType
        {
            get
            {
                // The match is case-sensitive, since Enum.Parse without the ignoreCase flag
                // compares names exactly.
                return grouptype != null ? (GroupType) grouptype : (GroupType) Enum.Parse(typeof(GroupType), gT);
            }
            set { grouptype = value; }
        }

        public ItemType ItemType
        {
            get { return itemtype != null ? (ItemType) itemtype : (ItemType) Enum.Parse(typeof(ItemType), iT); }
            set { itemtype = value; }
        }
        
        public Rarity Rarity
        {
            get { return rarity != null ? (Rarity) rarity : (Rarity) Enum.Parse(typeof(Rarity), r); }
            set { rarity = value; }
        }

        public int Index
        {
            get { return i; }
            set { i = value; }
        }

        public float Probability
        {
            get { return p; }
            set { p = value; }
        }

        public int Amountmin
        {
            get { return aMin; }
            set { aMin = value; }
        }

        public int Amountmax
        {
            get { return aMax; }
            set { aMax = value; }
        }

        /// <summary>
        /// The loader attaches this result to the chest whose id matches Chestid. Probability,
        /// Index and the amount bounds are copied unchanged.
        /// </summary>
        public ChestRewardData ConvertToChestRewardData()
        {
            ChestRewardData rewardsData = new ChestRewardData
            {
                Group = GroupType,
                Type = ItemType,
                Rarity = Rarity,
                Index = Index,
                Probability = Probability,
                AmountMin = Amountmin,
                AmountMax = Amountmax,
            };

            return rewardsData;
        }
    }
}
