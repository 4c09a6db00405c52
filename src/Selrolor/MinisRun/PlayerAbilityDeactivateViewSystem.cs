/*
 * Reverses the ability-start visuals when AbilityDisable or RemoveAbility is added during a run:
 * hides the background overlay if present, fires the "AbilityEnd" animator trigger and clears
 * isAbilityAnimationTriggered so the next activation can play its start animation again. Its
 * filter reads isAbilityRun, so it has to execute before the system that clears that flag.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityDeactivateViewSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityDeactivateViewSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.isAbilityRun;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity overlayEntity = gameContext.ingameBgEntity;
            if (overlayEntity != null && overlayEntity.hasBgOverlay)
            {
                overlayEntity.bgOverlay.Overlay.Hide();
            }

            GameEntity player = gameContext.playerEntity;
            player.viewLinkAnimator.Component.SetTrigger("AbilityEnd");
            player.isAbilityAnimationTriggered = false;
        }
    }
}
