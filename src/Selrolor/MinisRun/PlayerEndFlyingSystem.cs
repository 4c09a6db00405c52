/*
 * When the Flying flag is removed from a living player, its Rigidbody2D becomes non-kinematic so
 * physics moves it again.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class PlayerEndFlyingSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;

    public PlayerEndFlyingSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      // Removed() triggers on the flag being taken away, not on it being set.
      return context.CreateCollector(GameMatcher.Flying.Removed());
    }

    protected override bool Filter(GameEntity entity)
    {
      // A dead player is skipped, leaving its rigidbody as it is while the death slide runs.
      return entity.isPlayer && entity.isDead == false;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      Rigidbody2D playerRigidbody = player.viewLinkRigidbody2D.Component;
      playerRigidbody.isKinematic = false;
    }
  }
}
