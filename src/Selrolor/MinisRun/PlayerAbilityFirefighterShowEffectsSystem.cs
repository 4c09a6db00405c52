/*
 * Shows the firefighter effects in step with the animation rather than at trigger time. A trigger
 * subscribes ShowEffects to the static OnAbilityLooped event, and a disable unsubscribes it. When
 * the event fires, ShowEffects checks that a player exists, the ability is running, and the
 * firefighter component and view link are present before it shows the view.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterShowEffectsSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gameContext;

    public PlayerAbilityFirefighterShowEffectsSystem(Contexts contexts) : base(contexts.game) {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added(), GameMatcher.AbilityDisable.Added());
    }

    protected override bool Filter(GameEntity entity) {
      return gameContext.playerEntity.hasAbilityFirefighter;
    }

    protected override void Execute(List<GameEntity> entities) {
      var player = gameContext.playerEntity;

      // Without a view link, nothing is subscribed or unsubscribed.
      if (!player.hasFirefighterBehaviourViewLink) return;

      foreach (var entity in entities) {
        if (entity.isAbilityDisable) {
          UnsubscribeEvent();
        } else {
          // Unsubscribing first keeps a repeated trigger from adding the handler twice; removing
          // an absent delegate does nothing.
          UnsubscribeEvent();
          SubscribeEvent();
        }
      }
    }

    private void ShowEffects() {
      var player = gameContext.playerEntity;
      if (player == null)
        return;

      if (!player.isAbilityRun)
        return;

      if (!player.hasAbilityFirefighter)
        return;

      if (!player.hasFirefighterBehaviourViewLink)
        return;

      player.firefighterBehaviourViewLink.Component.Show();
    }

    private void SubscribeEvent() {
      CharacterAnimatorAbilityStateEvents.OnAbilityLooped += ShowEffects;
    }

    private void UnsubscribeEvent() {
      CharacterAnimatorAbilityStateEvents.OnAbilityLooped -= ShowEffects;
    }
  }
}
