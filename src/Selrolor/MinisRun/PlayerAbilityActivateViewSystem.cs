/*
 * Plays the visual side of an ability start: on each AbilityTriggered addition it shows the
 * in-game background overlay, if one exists, and fires the player's "AbilityStart" animator
 * trigger. The isAbilityAnimationTriggered flag set here blocks repeats until the deactivate view
 * system clears it.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityActivateViewSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityActivateViewSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            // Requires a configured ability and no start animation already in progress.
            return player.hasAbilityDuration && !player.isAbilityAnimationTriggered;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity overlayEntity = gameContext.ingameBgEntity;
            if (overlayEntity != null && overlayEntity.hasBgOverlay)
            {
                overlayEntity.bgOverlay.Overlay.Show();
            }

            GameEntity player = gameContext.playerEntity;
            player.isAbilityAnimationTriggered = true;
            player.viewLinkAnimator.Component.SetTrigger("AbilityStart");
        }
    }
}
