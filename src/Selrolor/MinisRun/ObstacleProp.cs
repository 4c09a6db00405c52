/*
 * Marks an entity as an obstacle of a given type, then applies its nested movable, swinging and
 * floating properties, each gated by its own flag. All of them are skipped when the obstacle
 * itself is disabled.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ObstacleProp : AbstractProperty
    {
        public ObstacleType ObstacleType;

        public MovableProp Movable = new MovableProp();
        public SwingingProp Swinging = new SwingingProp();
        public FloatingProp Floating = new FloatingProp();

        public ObstacleProp()
        {
        }

        public ObstacleProp(ObstacleProp obstacle)
        {
            // A null source leaves this instance as a default, disabled obstacle with fresh nested
            // properties instead of throwing.
            if (obstacle == null)
                return;

            ObstacleType = obstacle.ObstacleType;
            IsEnabled = obstacle.IsEnabled;
            Movable = new MovableProp(obstacle.Movable);
            Swinging = new SwingingProp(obstacle.Swinging);
            Floating = new FloatingProp(obstacle.Floating);
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isObstacle = true;
                entity.AddObstacleType(ObstacleType);

                Movable.AddToEntity(entity);
                Swinging.AddToEntity(entity);
                Floating.AddToEntity(entity);
            }
        }
    }
}
