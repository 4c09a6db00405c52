/*
 * On the endless-elements-empty flag, places tunnel pieces at y = -7. In the tunnel stage (id -1)
 * it puts an entrance and an exit at the first and last enabled platforms already in the world,
 * and stores the exit's x on the world entity. In any other stage it spawns a fixed set of four
 * tunnel objects around the destroy-zone offset, but only while the world is initial. The one
 * tunnelElements list is cleared and refilled for every batch.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;

namespace Selrolor.MinisRun
{
    public class WorldEndlessAddTunnelEndingsSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        List<LevelElementData> tunnelElements;

        public WorldEndlessAddTunnelEndingsSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            tunnelElements = new List<LevelElementData>();
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessLevelElementsEmpty);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isEndlessLevelElementsEmpty;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;
            var currentStageId = worldEntity.endlessCurrentStage.StageId;

            if (currentStageId.Equals(-1))
            {
                // First and Last throw if the world has no enabled platform, so the tunnel stage
                // needs its platforms present when this runs.
                var platformBeginPosX = worldEntity.world.levelElements.First(data => data.Platform.IsEnabled).Position.x;
                var platformEndPosX = worldEntity.world.levelElements.Last(data => data.Platform.IsEnabled).Position.x;

                worldEntity.ReplaceEndlessTunnelEndPositionX(platformEndPosX);

                AddTunnelEndings(platformBeginPosX, platformEndPosX);
            }
            else
            {
                if (worldEntity.isEndlessInitial)
                {
                    // Entrance and exit sit 5 units before the destroy-zone offset, the tunnel
                    // platform and the chest 2 units after it. With an offset of 10 that gives 5,
                    // 5, 12 and 12.
                    var posX = new float[4]
                    {
                        SettingsService.SettingsSO.DestroyZoneOffset - 5f,
                        SettingsService.SettingsSO.DestroyZoneOffset - 5f,
                        SettingsService.SettingsSO.DestroyZoneOffset + 2f,
                        SettingsService.SettingsSO.DestroyZoneOffset + 2f
                    };

                    var elementsToSpawn = new string[4]
                    {
                        "TunnelEntrance",
                        "TunnelExit",
                        "Platform_Tunnel",
                        "ChestReward"
                    };

                    SpawnTunnelObjects(elementsToSpawn, posX);
                }
            }
        }

        void AddTunnelEndings(float beginPosX, float endPosX)
        {
            tunnelElements.Clear();
            tunnelElements.Add(new LevelElementData { AssetName = "TunnelEntrance", Position = new UnityEngine.Vector3(beginPosX, -7f, 0f) });
            tunnelElements.Add(new LevelElementData { AssetName = "TunnelExit", Position = new UnityEngine.Vector3(endPosX, -7f, 0f) });

            gameContext.AddLevelElements(tunnelElements);
        }

        void SpawnTunnelObjects(string[] objectsToSpawn, float[] posX)
        {
            tunnelElements.Clear();

            // Names and positions are paired by index, so posX must be at least as long as
            // objectsToSpawn.
            for (int i = 0; i < objectsToSpawn.Length; i++)
                tunnelElements.Add(new LevelElementData { AssetName = objectsToSpawn[i], Position = new UnityEngine.Vector3(posX[i], -7f, 0f) });

            gameContext.AddLevelElements(tunnelElements);
        }
    }
}
