/*
 * Starts the firefighter ability on an ability trigger. The player's main trigger collider and
 * main collider switch to the firefighter view's colliders, and a speed-up with the firefighter
 * factor is applied for the ability duration.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterActivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterActivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFirefighter;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      // Assumes the firefighter view link and the ability duration are present. The deactivate
      // system later restores the colliders from the colliders holder.
      player.ReplaceMainTriggerCollider(player.firefighterBehaviourViewLink.Component.TriggerCollider);
      player.ReplaceMainCollider(player.firefighterBehaviourViewLink.Component.RegularCollider);
      player.ReplaceSpeedUp(player.abilityDuration.Duration, player.abilityFirefighter.Factor);
    }
  }
}
