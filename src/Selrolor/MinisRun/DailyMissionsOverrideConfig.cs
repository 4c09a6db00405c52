/*
 * One daily mission row from JSON. Group, type and item type are stored as strings and turned into
 * enums through properties that prefer a value assigned by a setter and otherwise parse the string
 * on each read. ConvertToBalancingData gathers the properties into DailyMissionsBalancingData,
 * which the loader keys by Id, keeping the first row for each Id.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class DailyMissionsOverrideConfig
    {
        [SerializeField] private int id;
        [SerializeField] private string dMG;
        /// <summary>
        /// These are unserialized override slots. Once a setter assigns one, the matching getter
        /// stops reading the string.
        /// </summary>
        private DailyMissionGroup? dailyMissionGroup;
        [SerializeField] private string dMT;
        private DailyMissionType? dailyMissionType;
        [SerializeField] private string t;
        /// <summary>
        /// dMGo backs DailyMissionGoal and is separate from dMG, which holds the group string.
        /// </summary>
        [SerializeField] private int dMGo;
        [SerializeField] private string iT;
        private ItemType? itemtype;
        [SerializeField] private int iI;
        [SerializeField] private int iA;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public DailyMissionGroup DailyMissionGroup
        {
            get
            {
                // Enum.Parse needs dMG to name a member of the enum; otherwise it throws when the
                // mission is converted.
                return dailyMissionGroup != null
                    ? (DailyMissionGroup) dailyMissionGroup
                    : (DailyMissionGroup) Enum.Parse(typeof(DailyMissionGroup), dMG);
            }
            set { dailyMissionGroup = value; }
        }

        public DailyMissionType DailyMissionType
        {
            get
            {
                return dailyMissionType != null
                    ? (DailyMissionType) dailyMissionType
                    : (DailyMissionType) Enum.Parse(typeof(DailyMissionType), dMT);
            }
            set { dailyMissionType = value; }
        }

        public string Title
        {
            get { return t; }
            set { t = value; }
        }

        public int DailyMissionGoal
        {
            get { return dMGo; }
            set { dMGo = value; }
        }

        public ItemType ItemType
        {
            get
            {
                return itemtype != null ? (ItemType) itemtype : (ItemType) Enum.Parse(typeof(ItemType), iT);
            }
            set { itemtype = value; }
        }

        public int ItemIndex
        {
            get { return iI; }
            set { iI = value; }
        }

        public int ItemAmount
        {
            get { return iA; }
            set { iA = value; }
        }

        /// <summary>
        /// Each enum property is read once here, so any parse failure in the three strings happens
        /// during conversion. Title is copied as stored.
        /// </summary>
        public DailyMissionsBalancingData ConvertToBalancingData()
        {
            DailyMissionsBalancingData missionBalancingData = new DailyMissionsBalancingData
            {
                Missionid = id,
                Dailymissiongoal = DailyMissionGoal,
                DAILYMISSIONGROUP = DailyMissionGroup,
                DAILYMISSIONTYPE = DailyMissionType,
                ITEMTYPE = ItemType,
                Itemamount = ItemAmount,
                Itemindex = ItemIndex,
                Title = Title,
            };
            return missionBalancingData;
        }
    }
}
