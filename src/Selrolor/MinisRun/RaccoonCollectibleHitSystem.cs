/*
 * Turns collisions between the raccoon and collectibles into token drops. Initialize decides when
 * drops are allowed. During the intro this happens only after a configured delay, and outside the
 * intro it happens at once. Each collision input entity that passes Filter either raises
 * RaccoonDropAnimation on the hit collectible, which starts RaccoonCollectibleAnimationSystem, or
 * destroys the collectible if drops are not yet allowed.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public sealed class RaccoonCollectibleHitSystem : ReactiveSystem<InputEntity>, IInitializeSystem
    {
        private readonly SettingsRacoonAnimSO settingsRaccoonAnimSO;
        /// <summary>
        /// Gate for Execute. It is false until Initialize enables it, either at once or from a
        /// DOTween delayed callback.
        /// </summary>
        private bool canDropTokens;

        public RaccoonCollectibleHitSystem(Contexts contexts) : base(contexts.input)
        {
            settingsRaccoonAnimSO = SettingsService.GetSetting<SettingsRacoonAnimSO>();
        }

        public void Initialize()
        {
            canDropTokens = false;
            if (GameIntroHelper.IsIntroTime())
            {
                var delay = settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonDropDelay;
                // Until this callback runs, every collectible the raccoon hits is destroyed
                // instead of dropped.
                DOVirtual.DelayedCall(delay, () => canDropTokens = true);
            }
            else
            {
                canDropTokens = true;
            }
        }

        protected override bool Filter(InputEntity entity)
        {
            // Both collision ends are null-checked before their flags are read. Only the direction
            // from raccoon to collectible counts.
            return entity.hasCollision &&
                   entity.collision.to != null &&
                   entity.collision.to.isCollectible &&
                   entity.collision.from != null &&
                   entity.collision.from.isRaccoon;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // The collector has no event argument, so it collects entities when Collision is
            // added.
            return context.CreateCollector(InputMatcher.Collision);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var inputEntity in entities)
            {
                var collectibleGameEntity = inputEntity.collision.to;
                if (canDropTokens)
                {
                    // Only the first hit raises the flag, and later hits on the same token leave
                    // it as it is.
                    if (collectibleGameEntity.isRaccoonDropAnimation == false)
                    {
                        collectibleGameEntity.isRaccoonDropAnimation = true;
                    }
                }
                else
                {
                    // A hit before drops are enabled destroys the collectible outright.
                    collectibleGameEntity.isDestroyed = true;
                }
            }
        }
    }
}
