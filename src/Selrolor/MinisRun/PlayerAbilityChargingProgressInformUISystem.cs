/*
 * Whenever the player's AbilityChargingProgress is added or replaced, it passes the percent
 * charged and the time left to every entity registered as a charging-progress listener.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityChargingProgressInformUISystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> listenersGroup;

        public PlayerAbilityChargingProgressInformUISystem(Contexts contexts) : base(contexts.game) 
        {
            listenersGroup = contexts.game.GetGroup(GameMatcher.AbilityChargingProgressChangedListener);
        }

        protected override ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context)
        {
            // With the default Added event, replacing the component also re-collects the entity,
            // so each update reaches the listeners.
            return context.CreateCollector(GameMatcher.AbilityChargingProgress);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                foreach (GameEntity listener in listenersGroup.GetEntities()) 
                {
                    // The progress is read at Execute time, so listeners get the latest values
                    // even if several changes came in during one frame.
                    AbilityChargingProgress progress = entity.abilityChargingProgress;
                    listener.abilityChargingProgressChangedListener.listener.OnAbilityChargingProgressChanged(
                        progress.PercentCharged, progress.TimeLeft
                        );
                }
            }
        }
    }
}
