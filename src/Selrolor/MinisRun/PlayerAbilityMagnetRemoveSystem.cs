/*
 * Clears the player's isAbilityMagnetized flag when RemoveAbility is added, so later triggers no
 * longer start the magnet effect.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.OdinInspector;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetRemoveSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityMagnetRemoveSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // This system is registered after the magnet deactivate system in its feature, so that
            // system's filter still sees the flag on the removal frame.
            return gameContext.playerEntity.isAbilityMagnetized;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            player.isAbilityMagnetized = false;
        }
    }
}
