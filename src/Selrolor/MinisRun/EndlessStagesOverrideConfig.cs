/*
 * Holds one endless stage's values as Unity's serializer fills them and copies them into a new
 * EndlessStagesBalancingData through ConvertToBalancingData. Only the id has a property, so
 * StageId can be read or changed before conversion.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// JSON row for one endless stage; short field names are the JSON keys.
    /// </summary>
    [Serializable]
    public class EndlessStagesOverrideConfig
    {
        [SerializeField] private int id;
        [SerializeField] private string lId;
        /// <summary>
        /// The difficulty sequence array is passed on by reference, so the converted object shares
        /// it with this one.
        /// </summary>
        [SerializeField] private int[] dS;
        [SerializeField] private float wS;
        /// <summary>
        /// The token and chest probabilities are copied without range checks.
        /// </summary>
        [SerializeField] private float aTP;
        [SerializeField] private float cFP;
        [SerializeField] private float cCP;
        [SerializeField] private float cRP;
        [SerializeField] private float cEP;
        [SerializeField] private float cLP;

        public int StageId
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Each call builds a new object, but the arrays inside it are the same instances.
        /// </summary>
        public EndlessStagesBalancingData ConvertToBalancingData()
        {
            EndlessStagesBalancingData stagesBalancingData = new EndlessStagesBalancingData
            {
                Stageid = id,
                Levelid = lId,
                Difficultysequence = dS,
                Worldspeed = wS,
                Abilitytokenprobability = aTP,
                Chestfreeprobablility = cFP,
                Chestcommonprobablility = cCP,
                Chestrareprobablility = cRP,
                Chestepicprobablility = cEP,
                Chestlegendaryprobablility = cLP,
            };
            return stagesBalancingData;
        }
    }
}
