/*
 * Ends the agent's movement effects when the ability is disabled or removed. It drops the obstacle
 * range, stops flight and, if the player is in an ability run, sets OnClouds to 2.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentDeactivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentDeactivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            return player.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;

            // Guarded because Entitas throws when removing an absent component, and both disable
            // and remove markers can arrive.
            if (player.hasAbilityObstacleRange)
            {
                player.RemoveAbilityObstacleRange();
            }

            player.isFlying = false;
            if (!player.isAbilityRun)
            {
                return;
            }
            player.ReplaceOnClouds(2);
        }
    }
}
