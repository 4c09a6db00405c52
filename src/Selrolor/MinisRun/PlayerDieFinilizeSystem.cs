/*
 * Reacts to DyingAnimFinished on the player and ends the death cycle. The end screen is shown only
 * if no restore or relay system has set isDeathHandled. The outcome depends on which of those
 * systems have already run on the same trigger.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
  // Restore all states that used only death handlers and show end game screen
  public class PlayerDieFinilizeSystem : ReactiveSystem<GameEntity>
  {
    private readonly UIContext uiContext;

    public PlayerDieFinilizeSystem(Contexts contexts) : base(contexts.game)
    {
      uiContext = contexts.uI;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.DyingAnimFinished);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      foreach (GameEntity entity in entities)
      {
        // isDeathHandled false means nothing offered a revive or relay, so the result screen is
        // requested.
        if (entity.isDeathHandled == false)
          ShowResultScreen();

        // Restore states
        entity.isDyingAnimFinished = false;
        // Both flags are cleared so the next death sets them from false again; setting a flag that
        // is already true would not re-trigger the collectors.
        entity.isDeathHandled = false;
      }
    }

    private void ShowResultScreen()
    {
      // The screen is requested through a UI action entity rather than opened directly.
      UIEntity uiEntity = uiContext.CreateEntity();
      uiEntity.isEndScreenShow = true;
      uiEntity.isUIAction = true;
    }
  }
}
