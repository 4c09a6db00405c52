/*
 * When the world gains the EndlessLevelElementsEmpty flag, clears that flag along with the initial
 * and tutorial flags on the world entity. This ends the start-of-run stage handling after the
 * first batch.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldEndlessCleanUpSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        public WorldEndlessCleanUpSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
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
            GameEntity worldEntity = gameContext.worldEntity;

            worldEntity.isEndlessInitial = false;
            worldEntity.isEndlessTutorial = false;
            // Clearing the flag lets the next time it is set count as a new addition for every
            // collector watching it.
            worldEntity.isEndlessLevelElementsEmpty = false;
        }
    }
}
