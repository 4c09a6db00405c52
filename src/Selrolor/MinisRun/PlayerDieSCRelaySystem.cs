/*
 * Offers a soft-currency relay once the death animation has finished in EndlessRun mode. The death
 * must be unhandled, the player must not be below the screen, an SC relay must be available and a
 * replacement character must exist. The system then stores the new character id and RelayType.SC,
 * opens RelayPlayerScreen and claims the death.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  //System responsible for player relay player by SC
  public class PlayerDieSCRelaySystem : ReactiveSystem<GameEntity>
  {
    private readonly UIContext uiContext;
    private readonly GameContext gameContext;

    public PlayerDieSCRelaySystem(Contexts contexts) : base(contexts.game)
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

      // Falling below the screen or a negative character id rules the relay out.
      bool m_isRelayForSCAvailable = !player.isUnderTheScreen
                                     && PlayerRestoreHelper.IsRelayForSCAvailable()
                                     && charId >= 0;
     
      if (m_isRelayForSCAvailable)
      {
        MakeRelay(charId);
        // Claiming the death stops any system that runs later on the same trigger from acting on
        // it.
        player.isDeathHandled = true;
      }
    }

    private void MakeRelay(int charId)
    {
      GameEntity player = gameContext.playerEntity;
      player.ReplaceNewCharId(charId);
      // The relay type is stored before the dialog opens, so the shared relay screen knows which
      // currency applies.
      player.ReplaceRelayTypeToShow(RelayType.SC);

      uiContext.OpenDialog<RelayPlayerScreen>();
    }
  }
}
