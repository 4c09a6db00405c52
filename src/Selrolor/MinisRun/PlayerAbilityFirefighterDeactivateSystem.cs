/*
 * Reverts the firefighter ability when it is disabled or removed by restoring the main colliders
 * from the player's colliders holder. The firefighter view is hidden only if the ability run was
 * active.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterDeactivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterDeactivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFirefighter;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      // Colliders are restored before the run check, so a disable or removal outside an active run
      // still leaves the regular colliders in place.
      player.ReplaceMainTriggerCollider(player.playerCollidersHolderViewLink.Component.MainTriggerCollider);
      player.ReplaceMainCollider(player.playerCollidersHolderViewLink.Component.MainCollider);
      if (!player.isAbilityRun) return;
      player.firefighterBehaviourViewLink.Component.Hide();
    }
  }
}
