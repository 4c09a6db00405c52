/*
 * Once the player is dead, any obstacle it keeps colliding with gets the Erupt and Destroyed
 * flags. The sender and receiver of each collision are read as the from and to entities.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  public sealed class PlayerDieDestroyCollidedObstacleSystem : ReactiveSystem<InputEntity>
  {
    public PlayerDieDestroyCollidedObstacleSystem(Contexts contexts) : base(contexts.input)
    {
    }

    protected override bool Filter(InputEntity entity)
    {
      // Collisions with a missing end are dropped before Execute touches them.
      return entity.hasCollision && entity.collision.to != null && entity.collision.from != null;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
      return context.CreateCollector(InputMatcher.Collision);
    }

    protected override void Execute(List<InputEntity> entities)
    {
      foreach (InputEntity entity in entities)
      {
        GameEntity biggerRock = entity.collision.from;
        GameEntity smallerRock = entity.collision.to;

        // Requires a dead player and an obstacle not yet erupted or destroyed, so each obstacle is
        // flagged at most once.
        if (biggerRock.isPlayer && smallerRock.isObstacle && biggerRock.isDead &&
            !smallerRock.isErupt && !smallerRock.isDestroyed)

        {
          smallerRock.isErupt = true;
          smallerRock.isDestroyed = true;
        }
      }
    }
  }
}
