/*
 * Adds the giant's stomp effect on each footfall of the Spine animation. A trigger hooks
 * AddFeetEffect onto the player's skeleton AnimationState.Event, and a disable unhooks it. The
 * handler acts only on feet_ground_hit events while the player is grounded and still has the giant
 * component. It then spawns a poolable HulkStumpEffect and a separate entity flagged
 * isBigFootStomp.
 */
using System.Collections.Generic;
using Entitas;
using Spine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantAddFeetEffectSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;
    private readonly InputContext inputContext;

    public PlayerAbilityGiantAddFeetEffectSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
      inputContext = contexts.input;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added(), GameMatcher.AbilityDisable.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityGiantSpeedup;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;

      if (!player.hasSkeletonAnimationViewLink) return;

      foreach (var entity in entities) {
        if (entity.isAbilityDisable) {
          UnsubscribeEvent();
        } else {
          // Unhooking first stops a repeated trigger from registering the handler twice.
          UnsubscribeEvent();
          SubscribeEvent();
        }
      }
    }

    private void AddFeetEffect(TrackEntry trackEntry, Event e) {
      if (e.Data.Name != "feet_ground_hit") return;

      var player = gameContext.playerEntity;

      if (!player.hasAbilityGiantSpeedup) return;

      if (!player.hasGrounded) return;

      var feetEffect = gameContext.CreateEntity();
      feetEffect.AddAsset("HulkStumpEffect");
      // The effect sits 2.7 units to the right of the player and 0.1 below, so a player at (10, 0,
      // 0) gets it at (12.7, -0.1, 0).
      feetEffect.AddPosition(player.view.gameObject.transform.position + UnityEngine.Vector3.right * 2.7f +
                             UnityEngine.Vector3.up * -0.1f);
      feetEffect.isPoolable = true;

      gameContext.CreateEntity().isBigFootStomp = true;
    }

    private void SubscribeEvent() {
      var player = gameContext.playerEntity;
      player.skeletonAnimationViewLink.Component.AnimationState.Event += AddFeetEffect;
    }

    private void UnsubscribeEvent() {
      var player = gameContext.playerEntity;
      player.skeletonAnimationViewLink.Component.AnimationState.Event -= AddFeetEffect;
    }
  }
}
