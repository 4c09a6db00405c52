/*
 * Holds values that Unity's serializer reads into private fields. Read-write properties expose
 * them with no checks, so any value, including null lists, passes through unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The game's part of the extended configuration; short field names are the JSON keys. A
    /// negative number or a missing list keeps the built-in balancing.
    /// </summary>
    [Serializable]
    public class ExtConfigurationData
    {
        /// <summary>
        /// The -1 initializers stay in place unless deserialization or a setter replaces them.
        /// </summary>
        [SerializeField] private int iC = -1;
        [SerializeField] private int iD = -1;
        [SerializeField] private int dMCId = -1;
        [SerializeField] private int rDMH = -1;
        [SerializeField] private DifficultyLevelsOverrideConfig dL;
        /// <summary>
        /// The list setters store the given list itself, so later changes to it show here.
        /// </summary>
        [SerializeField] private List<RestoreSettingsBalancingData> rS;
        [SerializeField] private List<StaminaSettingsBalancingData> sS;

        public int InitialCoins
        {
            get { return iC; }
            set { iC = value; }
        }

        public int InitialDiamonds
        {
            get { return iD; }
            set { iD = value; }
        }

        public int DailyMissionChestId
        {
            get { return dMCId; }
            set { dMCId = value; }
        }

        public int ResetDailyMissions_H
        {
            get { return rDMH; }
            set { rDMH = value; }
        }

        public DifficultyLevelsOverrideConfig DifficultyLevels
        {
            get { return dL; }
            set { dL = value; }
        }

        public List<RestoreSettingsBalancingData> RestoreSettings
        {
            get { return rS; }
            set { rS = value; }
        }

        public List<StaminaSettingsBalancingData> StaminaSettings
        {
            get { return sS; }
            set { sS = value; }
        }
    }
}
