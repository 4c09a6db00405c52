using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  /// <summary>
  /// An obstacle the player runs into while an ability protects it (a bigger size, a speed-up or an
  /// ability run on top of invulnerability) erupts and is destroyed at the collision point.
  /// </summary>
  public sealed class PlayerDestroyCollidedObstacleSystem : ReactiveSystem<InputEntity>
  {
    public PlayerDestroyCollidedObstacleSystem(Contexts contexts) : base(contexts.input)
    {
    }

    protected override bool Filter(InputEntity entity)
    {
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
        GameEntity player = entity.collision.from;
        GameEntity obstacle = entity.collision.to;
        bool isProtectedByAbility = player.hasInvulnerability && (player.hasSizeIncreased || player.hasSpeedUp || player.isAbilityRun);

        if (player.isPlayer && obstacle.isObstacle && !obstacle.isKillZone && isProtectedByAbility &&
            !obstacle.isErupt && !obstacle.isDestroyed)
        {
          obstacle.isErupt = true;
          obstacle.AddObstacleDestroyed(entity.collision.collisionPoint);
          obstacle.isDestroyed = true;
        }
      }
    }
  }
}
