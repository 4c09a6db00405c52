/*
 * Starts a shake on objects once they have a view. When View is added to an entity with Shaking, a
 * DOTween rotation shake starts on its transform, using the entity's Interval as duration and
 * Strength as strength. SetLoops(-1) makes it repeat without end, and nothing in this system stops
 * it.
 */
using UnityEngine;
using Entitas;
using DG.Tweening;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class ShakingObjSystem : ReactiveSystem<GameEntity>
    {
        public ShakingObjSystem(Contexts contexts) : base(contexts.game) { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(
                GameMatcher.View.Added()
            );
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasShaking;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity obj in entities)
            {
                obj.view.gameObject.transform.DOShakeRotation(obj.shaking.Interval, obj.shaking.Strength)
                    .SetLoops(-1);
            }
        }
    }
}
