/*
 * Ends the giant ability when it is disabled or removed. Jump particles are dropped whenever
 * present. Only during an active run with a hulk view link is the main trigger collider restored
 * from the colliders holder and the hulk view hidden.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantDeactivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityGiantDeactivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityGiantSpeedup;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      // Guarded because removing an absent component throws in Entitas.
      if (player.hasJumpParticles) player.RemoveJumpParticles();

      if (!player.isAbilityRun) return;

      if (player.hasHulkBehaviourViewLink) {
        player.ReplaceMainTriggerCollider(player.playerCollidersHolderViewLink.Component.MainTriggerCollider);
        player.hulkBehaviourViewLink.Component.Hide();
      }
    }
  }
}
