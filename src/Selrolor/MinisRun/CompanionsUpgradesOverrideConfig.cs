/*
 * Serializable row of per-level companion upgrade values. Compared with the character rows, it
 * adds an ability charge time and has no stamina. The update step groups the converted rows by Id
 * into lists in input order.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CompanionsUpgradesOverrideConfig
    {
        [SerializeField] private int id;
        [SerializeField] private int l;
        [SerializeField] private int uCSC;
        [SerializeField] private int uCP;
        [SerializeField] private float aP;
        [SerializeField] private float aD;
        /// <summary>
        /// Only companion rows carry this value, and it is copied to Abilitychargetime.
        /// </summary>
        [SerializeField] private float aCT;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Level
        {
            get { return l; }
            set { l = value; }
        }

        public int Upgradecostsc
        {
            get { return uCSC; }
            set { uCSC = value; }
        }

        public int Upgradecostparts
        {
            get { return uCP; }
            set { uCP = value; }
        }

        public float Abilityparameter
        {
            get { return aP; }
            set { aP = value; }
        }

        public float Abilityduration
        {
            get { return aD; }
            set { aD = value; }
        }

        public float Abilitychargetime
        {
            get { return aCT; }
            set { aCT = value; }
        }

        /// <summary>
        /// Returns a new object on each call. ID is copied straight from the field and the other
        /// values through their pass-through properties, so the result matches the serialized row
        /// field for field.
        /// </summary>
        public CompanionsUpgradesBalancingData ConvertToBalancingData()
        {
            CompanionsUpgradesBalancingData upgradesBalancingData = new CompanionsUpgradesBalancingData
            {
                ID = id,
                Level = Level,
                Upgradecostparts = Upgradecostparts,
                Upgradecostsc = Upgradecostsc,
                Abilitychargetime = Abilitychargetime,
                Abilityduration = Abilityduration,
                Abilityparameter = Abilityparameter,
            };
            return upgradesBalancingData;
        }
    }
}
