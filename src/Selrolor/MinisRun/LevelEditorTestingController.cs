using System;
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class LevelEditorTestingController : MonoBehaviour
    {
        private Systems systems;

        #region Unity methods

        private void Start()
        {
            // Fixed seed makes random spawns repeat between test runs.
            UnityEngine.Random.InitState(42);
            Application.targetFrameRate = 60;
            QualitySettings.vSyncCount = 0;

            var contexts = Contexts.sharedInstance;
		
            OptimizationHelper.CreateInstance();
            if (OptimizationHelper.Instance != null)
                OptimizationHelper.Instance.Setup();

            systems = createSystems(contexts);
            systems.Initialize();

            SRDebug.Init();
        }

        private void Update()
        {
            // Cleanup runs after Execute each frame, so per-frame entities live through all
            // systems first.
            systems.Execute();
            systems.Cleanup();
        }

        private void OnDestroy()
        {
            systems.TearDown();
            OptimizationHelper.RemoveInstance();
        }

        #endregion

        private Systems createSystems(Contexts contexts)
        {
            // Order matters: balancing data loads before player init, and the testing init, which
            // creates the world, runs before loop and world systems that read it.
            return new Feature("Systems")
                .Add(new InputSystems(contexts))
                .Add(new ChangeTimeScaleSystem(contexts))
                .Add(new BalancingDataEconomySystem(contexts))
                .Add(new BalancingDataCharactersSystem(contexts))
                .Add(new BalancingDataAbilitiesSystem(contexts))
                .Add(new BalancingDataStaminaSettingsSystem(contexts))
                .Add(new LevelEditorPlayerInitSystem(contexts))
                .Add(new PlayerMovementSystems(contexts))
                .Add(new PlayerRestoreSystems(contexts))
                .Add(new PlayerAbilitySystems(contexts))
                .Add(new LevelEditorTestingInitSystem(contexts))
                .Add(new LevelEditorTestingLoopLevelSystem(contexts))
                .Add(new WorldInitResourceMapSystem(contexts))
                .Add(new WorldUpdateTimeScaleSystem(contexts))
                .Add(new WorldInitDestroyZoneSystem(contexts))
                .Add(new WorldSlowDownTimeSystem(contexts))
                .Add(new WorldMoveSystem(contexts))
                .Add(new WorldSpawnSystem(contexts))
                .Add(new WorldAbilityTokenSpawnSystem(contexts))
                .Add(new WorldRunDurationSystem(contexts))
                .Add(new LevelElementSystems(contexts))
                .Add(new PlayerStaminaSystems(contexts))
                .Add(new CollectibleSystems(contexts))
                .Add(new TriggerSystems(contexts))
                .Add(new PowerupSystems(contexts))
                .Add(new SessionInitializeSystem(contexts))
                .Add(new AsyncLoadSystem(contexts))
                .Add(new ViewSystems(contexts))
                .Add(new DestroySystem(contexts))
                .Add(new StateDestroySystem(contexts));
        }
    }
}
