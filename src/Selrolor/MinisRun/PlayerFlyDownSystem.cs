/*
 * While the player is flying, a slide input sets the Slide animator bool and moves the body down
 * by one step of FlyingVerticalSpeed times the frame time.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // Down-flight
  public class PlayerFlyDownSystem : ReactiveSystem<InputEntity>
  {
    private readonly GameContext gameContext;

    public PlayerFlyDownSystem(Contexts contexts) : base(contexts.input)
    {
      gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
      return context.CreateCollector(InputMatcher.InputSlide);
    }

    protected override bool Filter(InputEntity entity)
    {
      // Only entities that still carry InputSlide at execution time are handled.
      return entity.isInputSlide;
    }

    protected override void Execute(List<InputEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      // Slide input outside flight does nothing here.
      if (player.isFlying == false) return;

      var animator = player.viewLinkAnimator.Component;

      animator.SetBool("Slide", true);

      Vector3 localPosition = player.view.gameObject.transform.position;
      // One step per Execute, however many inputs were collected, e.g. speed 6 at 0.016 s moves
      // 0.096 units; the Vector2 assignment also sets z to 0.
      player.view.gameObject.transform.position = new Vector2(localPosition.x,
        localPosition.y - SettingsService.SettingsSO.FlyingVerticalSpeed * Time.deltaTime);
    }
  }
}
