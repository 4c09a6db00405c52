/*
 * Offers a relay for watching a video once the death animation has finished in EndlessRun mode.
 * The death must be unhandled, the player must not be below the screen, a video relay must be
 * available and a replacement character must exist. The system stores the new character id and
 * RelayType.Video, opens RelayPlayerScreen and claims the death.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  //System responsible for player relay player for video
  public class PlayerDieVideoRelaySystem : ReactiveSystem<GameEntity>
  {
    private readonly UIContext uiContext;
    private readonly GameContext gameContext;

    public PlayerDieVideoRelaySystem(Contexts contexts) : base(contexts.game)
    {
      uiContext = contexts.uI;
      gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.DyingAnimFinished);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isDeathHandled == false &&
             SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      var charId = PlayerRestoreHelper.GetNewRelayCharacter();

      // A fall below the screen or a negative character id means no video relay.
      bool m_isRelayForSCAvailable = !player.isUnderTheScreen
                                     && PlayerRestoreHelper.IsRelayForVideoAvailable()
                                     && charId >= 0;
     
      if (m_isRelayForSCAvailable)
      {
        MakeRelay(charId);
        // Marks the death handled so later systems on the same trigger, including the end screen,
        // leave it alone.
        player.isDeathHandled = true;
      }
    }

    private void MakeRelay(int charId)
    {
      GameEntity player = gameContext.playerEntity;
      player.ReplaceNewCharId(charId);
      // RelayType.Video lets the shared relay screen present the video option.
      player.ReplaceRelayTypeToShow(RelayType.Video);

      uiContext.OpenDialog<RelayPlayerScreen>();
    }
  }
}
