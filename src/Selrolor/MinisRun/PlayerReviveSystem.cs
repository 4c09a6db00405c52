using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // Bring back a player who fell under the screen: back at his running point, with full stamina and a short protection
  public class PlayerReviveSystem : ReactiveSystem<GameEntity>
  {
    public PlayerReviveSystem(Contexts contexts) : base(contexts.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.PlayerRevive.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isPlayerRevive;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      foreach (GameEntity player in entities)
      {
        player.view.gameObject.transform.localPosition = SettingsService.SettingsSO.PlayerCameraOffset;
        player.viewLinkRigidbody2D.Component.velocity = Vector2.zero;
        player.isUnderTheScreen = false;
        player.isPlayerRevive = false;
        PlayerResurrectSystem.BringBack(player);
      }
    }
  }
}
