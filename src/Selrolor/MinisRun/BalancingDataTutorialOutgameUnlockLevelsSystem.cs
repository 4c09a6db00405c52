/*
 * Loads the outgame tutorial unlock levels from a Resources asset into the shared balancing
 * entity. Initialize skips the load if the component already exists. Each row becomes a map entry
 * keyed by its TUTORIALOUTGAMELEVEL value, using a custom comparer. The stored value is a new
 * TutorialOutgameUnlockLevelData that carries only the row's Endlessdone value.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataTutorialOutgameUnlockLevelsSystem : IInitializeSystem
    {
        public const string BALANCING_DATA_PATH = "BalancingData/TutorialOutgameUnlockLevelsBalancing";

        readonly StateContext stateContext;

        public BalancingDataTutorialOutgameUnlockLevelsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasTutorialOutgameUnlockLevelsBalancingData)
                return;
            AddAbilitiesData(balancingEntity);
        }


        private void AddAbilitiesData(StateEntity balancingEntity)
        {
            // TutorialOutgameLevelComparer defines key equality for the map. Adding the empty map
            // first lets the loop write through the component.
            balancingEntity.AddTutorialOutgameUnlockLevelsBalancingData(new Dictionary<TutorialOutgameLevel, TutorialOutgameUnlockLevelData>(new TutorialOutgameLevelComparer()));

            var balancing = Resources.Load(BALANCING_DATA_PATH) as TutorialOutgameUnlockLevelsBalancing;
            foreach (var data in balancing.DataArray)
            {
                // Only Endlessdone is copied into a fresh object, so other row fields are not
                // kept. Dictionary.Add throws if two rows share a level key.
                balancingEntity.tutorialOutgameUnlockLevelsBalancingData.Map.Add(data.TUTORIALOUTGAMELEVEL, new TutorialOutgameUnlockLevelData() {EndlessDone = data.Endlessdone});
            }
        }
    }
}
