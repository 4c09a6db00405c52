/*
 * Ends the hamsterball ability when it is disabled or removed. Jump particles are dropped if
 * present. Only during an active run are the view animation stopped, the main trigger collider
 * restored and the end sound requested.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityHamsterballDeactivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityHamsterballDeactivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityHamsterball;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      if (player.hasJumpParticles) player.RemoveJumpParticles();

      if (!player.isAbilityRun) return;

      // Without a view link, the animation and collider are left as they are, but the end sound
      // still plays.
      if (player.hasHankAbilityBehaviourViewLink) {
        player.hankAbilityBehaviourViewLink.Component.StopAnimation();
        player.ReplaceMainTriggerCollider(player.playerCollidersHolderViewLink.Component.MainTriggerCollider);
      }
      
      var stateContext = Contexts.sharedInstance.state;
      stateContext.CreateEntity().AddPlaySoundEffect("hank_ability_end");
    }
  }
}
