/*
 * When a platform entity receives its view, it sets the platform's initial spawn scale slightly
 * wider along X.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlatformExtendViewSystem : ReactiveSystem<GameEntity>
    {
        /// <summary>
        /// Gives an X scale of 1.01; Y and Z stay at 1.
        /// </summary>
        private const float SCALE_EXTENSION = 0.01f;

        public PlatformExtendViewSystem(Contexts contexts) : base(contexts.game)
        { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.View.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasView && entity.isPlatform;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities) 
            {
                Vector3 extensionScale = new Vector3(1f + SCALE_EXTENSION, 1f, 1f);
                // Replace works whether or not the component already exists, and it overwrites any
                // scale set earlier.
                entity.ReplaceInitialSpawnScale(extensionScale);
            }
        }
    }
}
