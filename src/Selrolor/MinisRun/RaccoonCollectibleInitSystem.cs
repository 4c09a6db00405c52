/*
 * Hides collectibles that get their view while a raccoon exists, by making their sprites fully
 * transparent. Otherwise it makes them white. A cached raccoon group is checked once per batch,
 * and each new collectible with a sprite-renderer link gets the chosen colour.
 * RaccoonCollectibleAnimationSystem and RaccoonCollectibleOnDestroySystem later set such sprites
 * back to white.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RaccoonCollectibleInitSystem : ReactiveSystem<GameEntity>
    {
        /// <summary>
        /// These fields are static and assigned in the constructor, so each new instance of this
        /// system overwrites them for all instances.
        /// </summary>
        private static IGroup<GameEntity> _raccooonGroup;
        private static Color _transparent;

        public RaccoonCollectibleInitSystem(Contexts contexts) : base(contexts.game)
        {
            // This is white with alpha 0, so the tint is unchanged but the sprite is invisible.
            _transparent = new Color(1, 1, 1, 0);
            _raccooonGroup = contexts.game.GetGroup(GameMatcher.Raccoon);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasView && entity.isCollectible;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.View.Added());
        }

        protected override void Execute(List<GameEntity> justSpawnedCollectibles)
        {
            // Entitas GetSingleEntity returns null when the group is empty and throws when it
            // holds more than one entity.
            var racoon = _raccooonGroup.GetSingleEntity();
            // The same colour applies to the whole batch. With a raccoon present, tokens stay
            // hidden until dropped or until the raccoon is destroyed.
            var color = racoon != null ? _transparent : Color.white;

            SetCollectiblesColor(justSpawnedCollectibles, color);
        }

        private void SetCollectiblesColor(List<GameEntity> entities, Color color)
        {
            foreach (var entity in entities) {
                // Collectibles without a sprite-renderer link are skipped and keep their colour.
                if(entity.hasViewLinkSpriteRenderer == false) { continue; }
                entity.viewLinkSpriteRenderer.Component.color = color;
            }
        }
    }
}
