/*
 * Removes the firefighter component from the player when an ability is removed. The feature runs
 * it after the deactivate system, whose filter still needs that component to restore the colliders
 * and hide the view.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterRemoveSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterRemoveSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.RemoveAbility.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFirefighter;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      player.RemoveAbilityFirefighter();
    }
  }
}
