/*
 * Runs once as an initialize system and, unless the shared balancing entity already carries
 * chapter data, adds an empty map keyed by chapter id and fills it from the ChaptersBalancing
 * asset loaded from Resources.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the chapters of the world map keyed by chapter id.
    /// </summary>
    public class BalancingDataChapterSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/ChaptersBalancing";

        public BalancingDataChapterSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasChapterBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            // Added before reading the asset, so the map exists even when the sheet is empty.
            balancingEntity.AddChapterBalancingData(new Dictionary<int, ChaptersBalancingData>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as ChaptersBalancing;

            foreach (var data in balancing.DataArray)
            {
                // For a repeated id the first row stays; e.g. two rows with chapter id 3 keep only
                // the earlier one and log one error.
                if (balancingEntity.chapterBalancingData.Map.ContainsKey(data.Chapterid))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.Chapterid));
                    continue;
                }

                balancingEntity.chapterBalancingData.Map.Add(data.Chapterid, data);
            }
        }
    }
}
