/*
 * After the death animation, an unhandled death opens RestorePlayerScreen if a restore is
 * available, refreshes the UI and claims the death. Unlike the relay systems, it has no
 * gameplay-type condition.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // System responsible for player restore
  public class PlayerDieRestoreSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly UIContext uiContext;

    public PlayerDieRestoreSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      uiContext = contexts.uI;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.DyingAnimFinished);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isDeathHandled == false;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      bool canRestore = CanRestore();
      // With no restore available the death stays unhandled, leaving it to the other systems and
      // the finalize step.
      if (!canRestore)
        return;

      Debug.LogError("Morrow player.isDeathHandled:" + player.isDeathHandled);
      uiContext.OpenDialog<RestorePlayerScreen>();

      // Screens are refreshed right after the dialog opens.
      uiContext.RefreshScreen();

      // Claimed last, after the dialog is opened, so the finalize system skips the end screen.
      player.isDeathHandled = true;
    }

    private bool CanRestore()
    {
      return PlayerRestoreHelper.IsRestoreAvailable();
    }

  }
}
