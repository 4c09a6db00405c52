/*
 * Plays the magnet end sound when AbilityDisable or RemoveAbility is added for a magnetized
 * player, but only if a run was in progress.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.OdinInspector;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetDeactivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityMagnetDeactivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return gameContext.playerEntity.isAbilityMagnetized;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            // isAbilityRun is cleared by the general deactivation system, so this system must
            // execute before it in the same frame, or no end sound is queued.
            if (!player.isAbilityRun)
            {
                return;
            }

            var ctx = Contexts.sharedInstance.state;
            ctx.CreateEntity().AddPlaySoundEffect("ben_ability_end");
        }
    }
}
