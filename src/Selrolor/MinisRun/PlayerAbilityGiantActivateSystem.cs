/*
 * Starts the giant ability on an ability trigger. For the ability duration, the player gets a
 * speed-up with the giant factor, on-clouds and size-increased states (the latter with 0.6), and
 * jump particles using HulkShockWave. The Replace calls work whether or not these components
 * already exist.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantActivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityGiantActivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityGiantSpeedup;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      player.ReplaceSpeedUp(player.abilityDuration.Duration, player.abilityGiantSpeedup.Factor);
      player.ReplaceOnClouds(player.abilityDuration.Duration);
      player.ReplaceSizeIncreased(player.abilityDuration.Duration, 0.6f);
      player.ReplaceJumpParticles(1, 1.2f, new Vector3(2, 0, 0), "HulkShockWave");

      // The hulk collider and view are switched in only when the view link exists and the ability
      // animation has not been triggered; the deactivate system reverts both.
      if (player.hasHulkBehaviourViewLink && !player.isAbilityAnimationTriggered) {
        player.ReplaceMainTriggerCollider(player.hulkBehaviourViewLink.Component.HulkCollider);
        player.hulkBehaviourViewLink.Component.Show();
      }
    }
  }
}
