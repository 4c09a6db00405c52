/*
 * Handles PlayerResurrect added to the player: the component is removed so it can be added again
 * at a later death, and BringBack runs. The relay and revive systems also call BringBack, which
 * clears Dead and CameraStop, drops DeadBodyPosition, resets stamina and starts invulnerability
 * with blinking.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Bring back a player where his body lies, with full stamina and a short protection
  public class PlayerResurrectSystem : ReactiveSystem<GameEntity>
  {
    public PlayerResurrectSystem(Contexts contexts) : base(contexts.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.PlayerResurrect.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.hasPlayerResurrect;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      foreach (GameEntity player in entities)
      {
        player.RemovePlayerResurrect();
        BringBack(player);
      }
    }

    public static void BringBack(GameEntity player)
    {
      player.isDead = false;
      player.isCameraStop = false;
      // Entitas throws when removing an absent component, so every caller's player must carry
      // DeadBodyPosition.
      player.RemoveDeadBodyPosition();
      player.ReplaceStamina(SettingsService.SettingsSO.StartingStamina);

      float defenseTime = SettingsService.SettingsSO.AbilityProtectionTime;
      // A longer protection already running is kept.
      player.ReplaceInvulnerability(PowerupsHelper.GetInvulnerability(defenseTime));
      player.ReplacePlayerBlinking(defenseTime, defenseTime, SettingsService.GetSetting<SettingsVisualFeedbackSO>().NumberOfCycles);
    }
  }
}
