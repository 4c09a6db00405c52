/*
 * Creates the world entity at startup and gives it everything the endless run needs.
 * AddBasicWorldComponents sets speed, mission data, time scales, tutorial settings, a start wait,
 * and zero score and coins. AddEndlessWorldComponents sets up stage and part tracking and the
 * initial and tutorial flags. The mission data is built in code with fixed values instead of being
 * read from balancing data.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessInitSystem : IInitializeSystem
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public WorldEndlessInitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            GameEntity world = gameContext.CreateEntity();

            AddBasicWorldComponents(world);
            AddEndlessWorldComponents(world);
        }

        private void AddBasicWorldComponents(GameEntity world)
        {
            MissionsBalancingData missionData = GetEndlessMissionData();
            LevelTutorialSettings tutorialData = GetEndlessTutorialSettings();

            float BaseSpeed = SettingsService.SettingsSO.BaseSpeed;
            // Time scale is the mission world speed divided by the base speed, e.g. 9 over a base
            // of 6 gives 1.5; the initial and current time scales start equal.
            float initialTimescale = missionData.Worldspeed / SettingsService.SettingsSO.BaseSpeed;

            world.AddWorld(0, BaseSpeed, new List<LevelElementData>());
            world.AddMissionData(missionData);

            world.AddInitialTimeScale(initialTimescale);
            world.AddWorldTimeScale(initialTimescale);

            world.AddLevelSettings(tutorialData);
            world.AddWaitToStart(0.5f);
            world.AddScore(0);
            world.AddCoins(0);
        }

        private void AddEndlessWorldComponents(GameEntity world)
        {
            world.AddEndlessCompletedPartsInStage(new List<int>());
            world.AddEndlessCurrentPart(0);

            // Previous and current stage both start at 1, the same stage GetNewStageId returns
            // while the initial flag is set.
            world.AddEndlessPrevStage(1);
            world.AddEndlessCurrentStage(1);
            world.AddDifficulty(0, 0);

            world.isEndlessInitial = true;
            // With this flag set, WorldEndlessTakeNewStageSystem picks stage 0 before anything
            // else.
            world.isEndlessTutorial = OptimizationHelper.Instance.tutorialAvailable;
        }

        private MissionsBalancingData GetEndlessMissionData()
        {
            return new MissionsBalancingData()
            {
                Background = "CityStreetBg",
                Camerasize = 7,
                Worldskin = "_CityStreet",
                Worldspeed = 9,
            };
        }

        private LevelTutorialSettings GetEndlessTutorialSettings()
        {
            return new LevelTutorialSettings();
        }
    }
}
