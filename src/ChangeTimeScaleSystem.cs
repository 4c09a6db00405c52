/*
 * Applies a requested time scale to Unity. Each newly added ChangeTimeScale state entity sets
 * Time.timeScale to its scale and is then marked for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ChangeTimeScaleSystem : ReactiveSystem<StateEntity>
{
    public ChangeTimeScaleSystem(Contexts contexts) : base(contexts.state)
    {
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.ChangeTimeScale.Added());
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.hasChangeTimeScale;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        foreach (var e in entities)
        {
            Time.timeScale = e.changeTimeScale.scale;
            // The entity is only a one-shot request. If it is not destroyed, it stays in the state
            // context after the scale has been applied.
            e.isDestroyed = true;
        }
    }
}
