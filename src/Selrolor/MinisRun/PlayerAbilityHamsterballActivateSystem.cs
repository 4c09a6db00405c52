/*
 * Starts the hamsterball ability on an ability trigger. The hank view's animation starts and its
 * trigger collider becomes the main one. A speed-up with the hamsterball factor runs for the
 * ability duration, jump particles use CharLandingParticles, and the start sound is requested
 * through a state-context entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class PlayerAbilityHamsterballActivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityHamsterballActivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityHamsterball;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      // Unlike the deactivate system, this code does not check for the view link, so the player
      // must have one when the ability is triggered.
      player.hankAbilityBehaviourViewLink.Component.StartAnimation();
      player.ReplaceMainTriggerCollider(player.hankAbilityBehaviourViewLink.Component.TriggerCollider);
      player.ReplaceSpeedUp(player.abilityDuration.Duration, player.abilityHamsterball.Factor);
      player.ReplaceJumpParticles(1.25f, 2.5f, new Vector3(2, 0.25f, 0), "CharLandingParticles");
      
      var stateContext = Contexts.sharedInstance.state;
      stateContext.CreateEntity().AddPlaySoundEffect("hank_ability_start");
    }
  }
}
