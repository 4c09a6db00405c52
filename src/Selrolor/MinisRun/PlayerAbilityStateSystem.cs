/*
 * Forwards the player's charging percentage to every ability-state listener each time
 * AbilityChargingProgress is added or replaced. This runs beside the progress UI system, which
 * shares the same trigger.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityStateSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> abilityStateChangedListenersGroup;

        public PlayerAbilityStateSystem(Contexts contexts) : base(contexts.game)
        {
            abilityStateChangedListenersGroup = contexts.game.GetGroup(GameMatcher.AbilityStateChangedListener);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityChargingProgress);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override void Execute(List<GameEntity> player)
        {
            foreach (GameEntity entity in player)
            {
                foreach (GameEntity listener in abilityStateChangedListenersGroup.GetEntities())
                {
                    // Only the percentage is passed here. Each collected player calls every
                    // listener once.
                    listener.abilityStateChangedListener.listener.OnAbilityStateChanged(entity.abilityChargingProgress.PercentCharged);
                }
            }
        }
    }
}
