/*
 * Lets the firefighter's water clear obstacles. Collision entities from the input context pass
 * only when both ends exist and the player is running the firefighter ability while shooting
 * water. Each player-to-obstacle collision that is not a kill zone marks the obstacle to change
 * into candies and spawns a splash.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterDestroyObstaclesSystem : ReactiveSystem<InputEntity> {
    private readonly List<CollectibleType> candiesToUse;

    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterDestroyObstaclesSystem(Contexts contexts) : base(contexts.input) {
      gameContext = contexts.game;
      candiesToUse = LevelElementsHelper.GetCandyTypes();
    }

    protected override bool Filter(InputEntity entity) {
      var player = gameContext.playerEntity;
      return entity.hasCollision &&
             entity.collision.to != null &&
             entity.collision.from != null &&
             player.isAbilityRun &&
             player.hasAbilityFirefighter &&
             player.isFirefighterShootingWater;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
      // A bare matcher collects on Added, so each collision entity is gathered when its Collision
      // component appears.
      return context.CreateCollector(InputMatcher.Collision);
    }

    protected override void Execute(List<InputEntity> entities) {
      foreach (var entity in entities) {
        var gameEntityFrom = entity.collision.from;
        var gameEntityTo = entity.collision.to;

        if (gameEntityFrom.isPlayer && gameEntityTo.isObstacle && !gameEntityTo.isKillZone) {
          // Prevents adding ChangeIntoCandies a second time, which Entitas rejects.
          if (gameEntityTo.hasChangeIntoCandies)
            return;

          gameEntityTo.AddChangeIntoCandies(candiesToUse, Vector2.zero);

          var splash = gameContext.CreateEntity();
          splash.AddAsset("Abilities/HankSurfer/WaterSplashEffect");
          // The splash sits one unit to the right of the contact, so a hit at (4, 1, 0) places it
          // at (5, 1, 0).
          splash.AddPosition(entity.collision.collisionPoint + Vector3.right);
          splash.isMovable = true;
          splash.isPoolable = true;
        }
      }
    }
  }
}
