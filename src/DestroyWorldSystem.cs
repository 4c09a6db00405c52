/*
 * Ends the game world once the world entity is marked dead. It first detaches every game entity's
 * view GameObject from its entity. It then asks the UI context to change scene, either back into
 * play or to the home screen. The entities passed to Execute are not read. Only the trigger
 * matters, and the scene choice comes from the unique world entity.
 */
using System;
using Entitas;
using Entitas.Unity;
using UnityEngine;
using System.Collections.Generic;

public sealed class DestroyWorldSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gameContext;
    readonly UIContext uiContext;

    public DestroyWorldSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
        uiContext = contexts.uI;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // GameMatcher.Dead with no Added() still collects on add, so an entity is gathered each
        // time it gains the Dead component.
        return context.CreateCollector(GameMatcher.Dead);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasWorld;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // This sweeps the whole game context, not only the triggering entities. An Unlink failure
        // on one view is logged and the loop goes on with the rest.
        foreach (var e in gameContext.GetEntities())
        {
            if (e.hasView)
            {
                try
                {
                    e.view.gameObject.Unlink();
                }
                catch (Exception exc)
                {
                    Debug.LogError("Blocker = " + exc);
                }
            }
        }

        // A world flagged as replay reloads "ingame". Any other world returns to "homeScreen".
        string sceneName = gameContext.worldEntity.isReplayLevel ? "ingame" : "homeScreen";

        UIEntity uiEntity = uiContext.CreateEntity();
        uiEntity.AddChangeScene(sceneName, false);
    }
}
