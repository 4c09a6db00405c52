/*
 * Makes every collectible on the scene visible again when a raccoon is marked destroyed. This
 * reverses the transparency that RaccoonCollectibleInitSystem applies while a raccoon exists. A
 * cached collectible group is read in full and each member with a sprite-renderer link is set to
 * white.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RaccoonCollectibleOnDestroySystem : ReactiveSystem<GameEntity>
    {
        private static IGroup<GameEntity> _allCollectiblesOnScene;

        public RaccoonCollectibleOnDestroySystem(Contexts contexts) : base(contexts.game)
        {
            // The group is held in a static field, which every constructor call overwrites.
            _allCollectiblesOnScene = contexts.game.GetGroup(GameMatcher.Collectible);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isRaccoon;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Destroyed on any entity triggers the collector, and Filter keeps only raccoons.
            return context.CreateCollector(GameMatcher.Destroyed);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Runs once per batch whatever the number of raccoons in it. GetEntities returns an
            // array, which is converted to a list to fit SetCollectiblesColor.
            SetCollectiblesColor(_allCollectiblesOnScene.GetEntities().ToList(), Color.white);
        }

        private void SetCollectiblesColor(List<GameEntity> entities, Color color)
        {
            foreach (var entity in entities) {
                // Collectibles without a sprite-renderer link are left unchanged.
                if(entity.hasViewLinkSpriteRenderer == false) { continue; }
                entity.viewLinkSpriteRenderer.Component.color = color;
            }
        }
    }
}
