/*
 * Strips the agent ability from the player when a RemoveAbility marker appears, removing its
 * shooting and agent components.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentRemoveSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentRemoveSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Filters are evaluated when each system runs. Other agent systems reacting to
            // RemoveAbility therefore see hasAbilityAgent only if they run before this one.
            return gameContext.playerEntity.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                GameEntity player = gameContext.playerEntity;
                // With several markers in one frame, only the first removes the components.
                if (!player.hasAbilityAgent)
                    continue;

                // Assumes AbilityShooting is present whenever AbilityAgent is, since
                // PlayerAbilityAgentSetupSystem adds them together. Entitas throws when removing a
                // missing component.
                player.RemoveAbilityShooting();
                player.RemoveAbilityAgent();
            }
        }
    }
}
