using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  /// <summary>
  /// Starts the surfer power when the ability is triggered: the player flies on the surfboard and
  /// is sped up by the surfer factor for the ability's duration.
  /// </summary>
  public class PlayerAbilitySurferActivateSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerAbilitySurferActivateSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
      return gameContext.playerEntity.hasAbilitySurfer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;
      player.ReplaceSpeedUp(player.abilityDuration.Duration, player.abilitySurfer.Factor);
      // PlayerAbilitySurferDeactivateSystem clears the flag and hides the board again.
      player.isFlying = true;

      if (player.hasSurferBehaviourViewLink)
      {
        player.surferBehaviourViewLink.Component.Show();
      }
    }
  }
}
