/*
 * Offers a hard-currency relay once the death animation has finished in EndlessRun mode. The death
 * must still be unhandled. The player must not be below the screen, an HC relay must be available,
 * and a replacement character must exist. It then stores the new character id and RelayType.HC on
 * the player, opens RelayPlayerScreen and claims the death. The SC and Video relay systems follow
 * the same pattern, and whichever claims first makes the others' filters fail.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  //System responsible for player relay player for HC
  public class PlayerDieHCRelaySystem : ReactiveSystem<GameEntity>
  {
    private readonly UIContext uiContext;
    private readonly GameContext gameContext;

    public PlayerDieHCRelaySystem(Contexts contexts) : base(contexts.game)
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

      // A player who fell below the screen gets no relay; a negative character id also means none.
      bool m_isRelayForHCAvailable = !player.isUnderTheScreen
                                     && PlayerRestoreHelper.IsRelayForHCAvailable()
                                     && charId >= 0;
     
      if (m_isRelayForHCAvailable)
      {
        Debug.LogError("Morrow DieHCRelaySystem.OpenDialog");
        MakeRelay(charId);
        // Claiming the death stops later DyingAnimFinished systems and the finalize system from
        // showing their own screens.
        player.isDeathHandled = true;
      }

    }

    private void MakeRelay(int charId)
    {
      GameEntity player = gameContext.playerEntity;

      player.ReplaceNewCharId(charId);
      // RelayTypeToShow is set before the dialog opens, so the screen can read which relay kind
      // applies.
      player.ReplaceRelayTypeToShow(RelayType.HC);

      uiContext.OpenDialog<RelayPlayerScreen>();
    }
    
  } // PlayerDieHCRelaySystem;
} // Selrolor.MinisRun;
