/*
 * Starts the fairy ability when an ability trigger appears. The player gets an obstacle range
 * equal to the fairy range, and the start sound is requested by creating a state-context entity
 * that carries PlaySoundEffect.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFairyActivateSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFairyActivateSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFairy;
    }

    /// <summary>
    /// The collected trigger entities are not iterated, so several triggers in one batch still
    /// produce one range update and one sound.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;
      player.ReplaceAbilityObstacleRange(player.abilityFairy.Range, 0);
      
      var stateContext = Contexts.sharedInstance.state;
      stateContext.CreateEntity().AddPlaySoundEffect("angela_ability_start");
    }
  }
}
