/*
 * Describes one chest for the chest list override. ItemType and Rarity arrive as strings and are
 * parsed on each read unless a setter has stored a value, and the other properties pass their
 * fields through. UpdateChestsListBalancingData reads these properties to build a ChestData and
 * translates Name and ContentDescription there, so those two hold localization terms rather than
 * display text.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ChestsListOverrideConfig
    {
        [SerializeField] private int cId;
        [SerializeField] private string iT;
        /// <summary>
        /// Only the setter fills this field. While it is null, the getter falls back to parsing the
        /// serialized string.
        /// </summary>
        private ItemType? itemType;
        [SerializeField] private string n;
        [SerializeField] private string cD;
        [SerializeField] private string r;
        private Rarity? rarity;
        [SerializeField] private bool sV;
        [SerializeField] private string aN;
        [SerializeField] private int iWT;
        [SerializeField] private int wT;
        [SerializeField] private int pSC;
        [SerializeField] private int pHC;
        [SerializeField] private int minPA;
        [SerializeField] private int maxPA;

        public int ChestId
        {
            get { return cId; }
            set { cId = value; }
        }

        public ItemType ItemType
        {
            // Enum.Parse throws on a string that is not a member name or a number, and that
            // exception surfaces while the chest list is being applied.
            get { return itemType != null ? (ItemType) itemType : (ItemType) Enum.Parse(typeof(ItemType), iT); }
            set { itemType = value; }
        }

        public string Name
        {
            get { return n; }
            set { n = value; }
        }

        public string ContentDescription
        {
            get { return cD; }
            set { cD = value; }
        }

        public Rarity Rarity
        {
            get { return rarity != null ? (Rarity) rarity : (Rarity) Enum.Parse(typeof(Rarity), r); }
            set { rarity = value; }
        }

        public bool ShopVisibility
        {
            get { return sV; }
            set { sV = value; }
        }

        public string AssetName
        {
            get { return aN; }
            set { aN = value; }
        }

        public int InitialWaitTime
        {
            get { return iWT; }
            set { iWT = value; }
        }

        public int WaitTime
        {
            get { return wT; }
            set { wT = value; }
        }

        public int PriceSC
        {
            get { return pSC; }
            set { pSC = value; }
        }

        public int PriceHC
        {
            get { return pHC; }
            set { pHC = value; }
        }

        public int MinPartsAmount
        {
            get { return minPA; }
            set { minPA = value; }
        }

        public int MaxPartsAmount
        {
            get { return maxPA; }
            set { maxPA = value; }
        }
    }
}
