/*
 * Marks an entity as a platform and applies its five nested behaviours (moving, resting area,
 * dropping, shaking and floating), each gated by its own flag. After that it decides whether the
 * platform counts as a ground platform.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class PlatformProp : AbstractProperty
    {
        public MovableProp Movable = new MovableProp();
        public RestableAreaProp RestableArea = new RestableAreaProp();
        public DroppingProp Dropable = new DroppingProp();
        public ShakingProp Shakeable = new ShakingProp();
        public FloatingProp Floating = new FloatingProp();

        public PlatformProp()
        {
        }

        public PlatformProp(PlatformProp platform)
        {
            IsEnabled = platform.IsEnabled;
            Movable = new MovableProp(platform.Movable);
            RestableArea = new RestableAreaProp(platform.RestableArea);
            Dropable = new DroppingProp(platform.Dropable);
            Shakeable = new ShakingProp(platform.Shakeable);
            Floating = new FloatingProp(platform.Floating);
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isPlatform = true;

                Movable.AddToEntity(entity);
                RestableArea.AddToEntity(entity);
                Dropable.AddToEntity(entity);
                Shakeable.AddToEntity(entity);
                Floating.AddToEntity(entity);

                // This runs after the nested properties have been applied, and the decision
                // depends on their flags and on the entity's asset name.
                entity.isGroundPlatform = IsGroundPlatform(entity);
            }
        }

        /// <summary>
        /// A platform counts as ground only when no nested behaviour is enabled and its asset name
        /// starts with LevelElements/Platform. So a plain LevelElements/Platform_Long is ground,
        /// but the same asset with Shakeable enabled is not. The prefix test uses the default
        /// culture-sensitive comparison.
        /// </summary>
        private bool IsGroundPlatform(GameEntity entity)
        {
            if (RestableArea.IsEnabled || Movable.IsEnabled || Dropable.IsEnabled || Shakeable.IsEnabled || Floating.IsEnabled)
                return false;

            return entity.asset.name.StartsWith("LevelElements/Platform");
        }
    }
}
