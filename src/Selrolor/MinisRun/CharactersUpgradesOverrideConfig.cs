/*
 * Serializable row of per-level character upgrade values, read from JSON into private fields and
 * exposed through pass-through properties. ConvertToBalancingData copies them into
 * CharactersUpgradesBalancingData, and the override loader groups those results by Id.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CharactersUpgradesOverrideConfig
    {
        [SerializeField] private int id;
        [SerializeField] private int l;
        [SerializeField] private int s;
        [SerializeField] private int uCSC;
        [SerializeField] private int uCP;
        [SerializeField] private float aP;
        [SerializeField] private float aD;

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

        public int Stamina
        {
            get { return s; }
            set { s = value; }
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

        /// <summary>
        /// Builds a fresh object on each call, so edits to the result do not change this row. ID is
        /// copied from the field directly and the other values through the properties, which return
        /// the fields unchanged.
        /// </summary>
        public CharactersUpgradesBalancingData ConvertToBalancingData()
        {
            CharactersUpgradesBalancingData upgradesBalancingData = new CharactersUpgradesBalancingData
            {
                ID = id,
                Level = Level,
                Stamina = Stamina,
                Upgradecostparts = Upgradecostparts,
                Upgradecostsc = Upgradecostsc,
                Abilityduration = Abilityduration,
                Abilityparameter = Abilityparameter,
            };
            return upgradesBalancingData;
        }
    }
}
