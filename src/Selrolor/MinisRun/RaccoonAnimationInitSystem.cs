/*
 * Reacts whenever a view is added to a game entity, and Filter narrows each batch to raccoon
 * entities that have a view before they reach Execute.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.Timeline;

namespace Selrolor.MinisRun {
    public class RaccoonAnimationInitSystem : ReactiveSystem<GameEntity> {
        public RaccoonAnimationInitSystem(Contexts contexts) : base(contexts.game) { }

        protected override bool Filter(GameEntity entity) {
            return entity.isRaccoon && entity.hasView;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            // The trigger fires for a view added to any game entity, so non-raccoon entities enter
            // the collector and are dropped by Filter.
            return context.CreateCollector(GameMatcher.View.Added());
        }

        protected override void Execute(List<GameEntity> entities) {
            foreach (var racoon in entities) {
            }
        }
    }
}
