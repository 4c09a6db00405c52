/*
 * Any input entity with a slide-stop or jump flag clears the Slide animator bool on the player.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class PlayerFlyDownStopSystem : ReactiveSystem<InputEntity>
  {
    private readonly GameContext gameContext;

    public PlayerFlyDownStopSystem(Contexts context) : base(context.input)
    {
      gameContext = context.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
      // Collects every Input entity; the filter then keeps only slide-stop and jump inputs, such
      // as the one PlayerDieAnimSystem creates.
      return context.CreateCollector(InputMatcher.Input);
    }

    protected override bool Filter(InputEntity entity)
    {
      return entity.isInputSlideStop || entity.isInputJump;
    }

    protected override void Execute(List<InputEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      Animator animator = player.viewLinkAnimator.Component;
      // Only the animator is touched; no flag or position changes here.
      animator.SetBool("Slide", false);
    }
  }
}
