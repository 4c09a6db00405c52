/*
 * Equips the firefighter ability when a setup request names the Firefighter type. The balancing
 * data's Abilityparameter is stored in the player's firefighter component, whose Factor the
 * activate system later passes to ReplaceSpeedUp.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterSetupSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterSetupSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return entity.setupPlayerAbility.AbilityType == AbilityType.Firefighter;
    }

    protected override void Execute(List<GameEntity> entities) {
      foreach (var entity in entities) {
        var upgradesBalancingData = entity.setupPlayerAbility.UpgradesBalancingData;
        var player = gameContext.playerEntity;

        // Add fails if the player already has this component, so a previous firefighter setup must
        // be removed first.
        player.AddAbilityFirefighter(upgradesBalancingData.Abilityparameter);
      }
    }
  }
}
