/*
 * Gives the player its hamsterball data when a SetupPlayerAbility entity of the Hamsterball type
 * arrives, copying the ability parameter from the upgrade balancing data carried by that entity.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityHamsterSetupSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityHamsterSetupSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.setupPlayerAbility.AbilityType == AbilityType.Hamsterball;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var data = entity.setupPlayerAbility.UpgradesBalancingData;
                var playerEntity = gameContext.playerEntity;
                // Add, not Replace: the player must not already hold AbilityHamsterball, so the
                // remove system, registered earlier in the same feature, has to clear it first.
                playerEntity.AddAbilityHamsterball(data.Abilityparameter);
            }
        }
    }
}
