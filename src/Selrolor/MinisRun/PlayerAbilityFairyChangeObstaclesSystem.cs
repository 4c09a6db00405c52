/*
 * Turns each obstacle hit by a fairy shot into candies. When a shot reports reaching its target,
 * the target gets ChangeIntoCandies with the cached candy types and the shot view hides. The shot
 * is destroyed a second later, and a poolable explosion spawns at the target's position.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFairyChangeObstaclesSystem : ReactiveSystem<GameEntity> {
    private readonly List<CollectibleType> candiesToUse;
    private readonly GameContext gameContext;

    public PlayerAbilityFairyChangeObstaclesSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
      candiesToUse = LevelElementsHelper.GetCandyTypes();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityShotTargetReached.Added());
    }

    protected override bool Filter(GameEntity entity) {
      // A collected entity may have lost this component by the time Execute runs, so it is checked
      // again here.
      return entity.hasAbilityShotTargetReached && gameContext.playerEntity.hasAbilityFairy;
    }

    protected override void Execute(List<GameEntity> entities) {
      foreach (var entity in entities) {
        entity.abilityShotTargetReached.Target.AddChangeIntoCandies(candiesToUse, Vector2.zero);
        
        if (entity.hasFairyShotBehaviourViewLink) entity.fairyShotBehaviourViewLink.Component.Hide();

        var entityReference = entity;
        // Destruction is deferred by one second through DOTween. The lambda captures this
        // per-iteration local, so it marks this shot and no other.
        DOVirtual.DelayedCall(1, () => { entityReference.isDestroyed = true; });
        
        var explosion = gameContext.CreateEntity();
        explosion.AddAsset("FairyExplosionEffect");
        explosion.isPoolable = true;
        explosion.AddPosition(entity.abilityShotTargetReached.Target.view.gameObject.transform.position);
      }
    }
  }
}
