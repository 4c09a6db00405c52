/*
 * Equips the giant ability when a setup request names the GiantSpeedup type. The balancing data's
 * Abilityparameter is stored in the player's giant component, whose Factor the activate system
 * later passes to ReplaceSpeedUp.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantSetupSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityGiantSetupSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return entity.setupPlayerAbility.AbilityType == AbilityType.GiantSpeedup;
    }

    protected override void Execute(List<GameEntity> entities) {
      foreach (var entity in entities) {
        var upgradesBalancingData = entity.setupPlayerAbility.UpgradesBalancingData;
        var player = gameContext.playerEntity;

        // Add fails if the component is already present, so an earlier giant setup must be removed
        // first.
        player.AddAbilityGiantSpeedup(upgradesBalancingData.Abilityparameter);
      }
    }
  }
}
