/*
 * Strips the fairy and shooting components from the player when an ability is removed. Its feature
 * adds it after the deactivate system, so deactivation still sees the fairy component and clears
 * the obstacle range first.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFairyRemoveSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFairyRemoveSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFairy;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      player.RemoveAbilityFairy();
      player.RemoveAbilityShooting();
    }
  }
}
