/*
 * Strips the AbilityHamsterball component from the player whenever RemoveAbility is added to any
 * entity.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.OdinInspector;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityHamsterballRemoveSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityHamsterballRemoveSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Checking for the component first means RemoveAbilityHamsterball is only called on a
            // player that has it; Execute then runs once, however many triggers were collected.
            return gameContext.playerEntity.hasAbilityHamsterball;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            player.RemoveAbilityHamsterball();
        }
    }
}
