/*
 * Moves each entity's view to its logical Position whenever it holds both Position and View, for
 * example when a view arrives or Position is replaced.
 */
using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using UnityEngine;

public sealed class MovePositionSystem : ReactiveSystem<GameEntity>
{
    public MovePositionSystem(Contexts contexts) : base(contexts.game)
    { }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Position, GameMatcher.View));
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasPosition && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            // The world-space delta turns Translate into an absolute move: a target of (5,0,0)
            // with the view at (3,0,0) gives (2,0,0).
            Vector3 newPosition = e.position.Value - e.view.gameObject.transform.position;
            e.view.gameObject.transform.Translate(newPosition, Space.World);
        }
    }

}
