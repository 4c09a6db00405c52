/*
 * Asynchronously loads one EndlessStageData asset from Resources for each distinct level id in the
 * endless stages balancing map. Each request is wrapped in an AsyncRequest entity whose callback
 * stores the loaded asset. When the number of stored assets equals the number of distinct ids, the
 * whole dictionary is added to the world entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldEndlessLoadStagesSystem : IInitializeSystem
    {
        const string STAGES_PATH = "SO/Levels/";

        readonly GameContext gameContext;
        readonly StateContext stateContext;

        /// <summary>
        /// Holds the distinct level ids requested; its count is the number of callbacks needed
        /// before the dictionary is complete.
        /// </summary>
        HashSet<string> requestedStages;
        Dictionary<string, EndlessStageData> loadedStageDatas;

        public WorldEndlessLoadStagesSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            Dictionary<int, EndlessStagesBalancingData> stagesMap = stateContext.balancingDataEntity.endlessStagesBalancingData.Map;

            requestedStages = new HashSet<string>();
            loadedStageDatas = new Dictionary<string, EndlessStageData>();

            foreach (KeyValuePair<int, EndlessStagesBalancingData> stage in stagesMap)
            {
                // Several stages can share one level id, and the set ensures each asset is
                // requested only once.
                if (!requestedStages.Contains(stage.Value.Levelid))
                {
                    requestedStages.Add(stage.Value.Levelid);
                    RequestNewStage(stage.Value.Levelid);
                }
            }
        }

        private void RequestNewStage(string levelId)
        {
            ResourceRequest stageRequestAsync = Resources.LoadAsync(STAGES_PATH + levelId);

            GameEntity requestEntity = gameContext.CreateEntity();
            requestEntity.AddAsyncRequest(stageRequestAsync, () =>
            {
                // The explicit cast throws InvalidCastException if the loaded asset is of another
                // type.
                EndlessStageData stageData = (EndlessStageData)stageRequestAsync.asset;
                AddToDictionary(levelId, stageData);
            });
        }

        private void AddToDictionary(string levelId, EndlessStageData newStageData)
        {
            loadedStageDatas.Add(levelId, newStageData);

            // The dictionary goes to the world once, after the last callback. With an empty
            // balancing map no request is made, so it is never added.
            if (loadedStageDatas.Count.Equals(requestedStages.Count))
            {
                GameEntity world = gameContext.worldEntity;
                world.AddEndlessStageDataDictionary(loadedStageDatas);
            }
        }
    }
}
