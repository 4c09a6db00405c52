/*
 * Toggles the firefighter's water spray from slide input while the ability runs. A slide start
 * sets the shooting flag, shows the water and swaps in the water trigger collider, and a slide
 * stop reverses all three. That flag lets the obstacle system turn hit obstacles into candies.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterWaterSystem : ReactiveSystem<InputEntity> {
    public readonly GameContext gameContext;

    public PlayerAbilityFirefighterWaterSystem(Contexts contexts) : base(contexts.input) {
      gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
      return context.CreateCollector(InputMatcher.InputSlideStart.Added(), InputMatcher.InputSlideStop.Added());
    }

    protected override bool Filter(InputEntity entity) {
      return gameContext.playerEntity.hasAbilityFirefighter && gameContext.playerEntity.isAbilityRun;
    }

    protected override void Execute(List<InputEntity> entities) {
      foreach (var entity in entities) {
        var player = gameContext.playerEntity;

        // Start and stop are separate checks, so an entity that carries both ends with the water
        // off.
        if (entity.isInputSlideStart) {
          player.isFirefighterShootingWater = true;
          player.firefighterBehaviourViewLink.Component.ShowWater();
          player.ReplaceMainTriggerCollider(player.firefighterBehaviourViewLink.Component.WithWaterTriggerCollider);
        }

        if (entity.isInputSlideStop) {
          player.isFirefighterShootingWater = false;
          player.firefighterBehaviourViewLink.Component.HideWater();
          player.ReplaceMainTriggerCollider(player.firefighterBehaviourViewLink.Component.TriggerCollider);
        }
      }
    }
  }
}
