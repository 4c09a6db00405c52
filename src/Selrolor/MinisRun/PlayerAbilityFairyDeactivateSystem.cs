/*
 * Ends the fairy effect when the ability is disabled or removed. The player's obstacle range is
 * dropped, and the end sound is requested only if the ability run was active.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFairyDeactivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFairyDeactivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFairy;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;

      // Guarded because both triggers can arrive and the range may already be gone; removing a
      // missing component throws in Entitas.
      if (player.hasAbilityObstacleRange) player.RemoveAbilityObstacleRange();

      if (!player.isAbilityRun) return;

      var stateContext = Contexts.sharedInstance.state;
      stateContext.CreateEntity().AddPlaySoundEffect("angela_ability_end");
    }
  }
}
