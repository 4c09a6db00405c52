/*
 * When a Landing input entity appears, it notifies every player-land listener, but only if the
 * player has SizeIncreased or is landing during a giant-speedup ability run.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerLandFeedbackSystem : ReactiveSystem<InputEntity>
    {
        private GameContext gameContext;
        private IGroup<GameEntity> landListeners;

        public PlayerLandFeedbackSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
            landListeners = gameContext.GetGroup(GameMatcher.PlayerLandListener);
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isLanding;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.Landing);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (InputEntity inputEntity in entities) 
            {
                // This repeats the Filter check. The player state is read at Execute time, not
                // when the landing was collected.
                if (inputEntity.isLanding)
                {
                    // Both conditions are needed: the player has AbilityGiantSpeedup and the
                    // ability run is currently active.
                    bool isLandingDuringAbilityGiantSpeedup = gameContext.playerEntity.hasAbilityGiantSpeedup && gameContext.playerEntity.isAbilityRun;
                    if (gameContext.playerEntity.hasSizeIncreased || isLandingDuringAbilityGiantSpeedup)
                    {
                        // Each qualifying landing notifies every listener once.
                        foreach (GameEntity listener in landListeners.GetEntities())
                        {
                            listener.playerLandListener.listener.OnPlayerLand();
                        }
                    }
                }
            }
        }
    }
}
