/*
 * Equips the fairy ability when a setup request names the Fairy type. The player gets a fairy
 * component with range 25 and a shooting component that uses the FairyShotEffect asset.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFairySetupSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFairySetupSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return entity.setupPlayerAbility.AbilityType == AbilityType.Fairy;
    }

    protected override void Execute(List<GameEntity> entities) {
      foreach (var entity in entities) {
        var upgradesBalancingData = entity.setupPlayerAbility.UpgradesBalancingData;
        var player = gameContext.playerEntity;

        // Add, unlike Replace, fails if the player already has the component, so any earlier fairy
        // must be removed first.
        player.AddAbilityFairy(25f);
        player.AddAbilityShooting("FairyShotEffect", 30f, false);
      }
    }
  }
}
