/*
 * Marks the player magnetized when a SetupPlayerAbility entity of the MagnetoBen type arrives; the
 * other magnet systems check this flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetSetupSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityMagnetSetupSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.setupPlayerAbility.AbilityType == AbilityType.MagnetoBen;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            // Execute ignores the collected list, and setting a flag that is already true changes
            // nothing, so duplicate setup entities have no extra effect.
            player.isAbilityMagnetized = true;
        }
    }
}
