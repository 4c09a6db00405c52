/*
 * When the player dies during a tutorial step and the death is still unhandled, the tutorial state
 * is undone. The world time scale goes back to 1 and any open tutorial dialog is closed. The
 * TutorialPlayStep component is then removed so later deaths no longer match.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // Disable tutorial on player dies
  public class PlayerDieDisableTutorialSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly UIContext uiContext;

    public PlayerDieDisableTutorialSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      uiContext = contexts.uI;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.Dead);
    }

    protected override bool Filter(GameEntity entity)
    {
      // All three conditions must hold: the player, death not yet claimed, and an active tutorial
      // step.
      return entity.isPlayer && entity.isDeathHandled == false && entity.hasTutorialPlayStep;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      UnpauseGame();
      CloseTutorialScreen();
      gameContext.playerEntity.RemoveTutorialPlayStep();
    }

    private void UnpauseGame()
    {
      // A time scale of 1 is normal speed, undoing any slowdown or pause the tutorial applied.
      gameContext.worldEntity.ReplaceWorldTimeScale(1);
    }

    private void CloseTutorialScreen()
    {
      var dialog = uiContext.GetDialog<TutorialScreen>();
      // The dialog may already be closed; it is told the action was performed before it is closed.
      if (dialog != null)
      {
        dialog.ActionPerformed();
        uiContext.CloseDialog(dialog);
      }
    }
  }
}
