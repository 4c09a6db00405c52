/*
 * Spawns a poolable HulkExplosion for each obstacle destroyed while the giant ability runs. Each
 * one is placed one unit to the right of the recorded collision point, so a point at (8, 0, 0)
 * gives an explosion at (9, 0, 0).
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantAddExplosionSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityGiantAddExplosionSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.ObstacleDestroyed.Added());
    }

    protected override bool Filter(GameEntity entity) {
      // Player state is read when Execute runs, so destructions collected during a run are dropped
      // if the run has ended by then.
      return gameContext.playerEntity.hasAbilityGiantSpeedup && gameContext.playerEntity.isAbilityRun;
    }

    protected override void Execute(List<GameEntity> entities) {
      foreach (var entity in entities) {
        var explosion = gameContext.CreateEntity();
        explosion.AddAsset("HulkExplosion");
        explosion.AddPosition(entity.obstacleDestroyed.CollisionPoint + Vector3.right);
        explosion.isPoolable = true;
      }
    }
  }
}
