/*
 * Stores the endless run count. Initialize creates the dashboard-synchronized integer entry. Each
 * SavedData entity named ENDLESS_PLAYED_SEND overwrites it, flags it isToSave and is destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class EndlessRunCountSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;

    public const string ENDLESS_PLAYED_SEND = "EndlessRunCountSend";
    public const string ENDLESS_PLAYED_KEY = "EndlessRunCount";

    public EndlessRunCountSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }
    
    public void Initialize()
    {
        stateContext.CreateIntegerData(ENDLESS_PLAYED_KEY, synchronizeInDashboard: true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == ENDLESS_PLAYED_SEND;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        StateEntity endlessPlayedCountEntity = stateContext.GetEntitiesWithName(ENDLESS_PLAYED_KEY).SingleEntity();
        foreach (StateEntity entity in entities)
        {
            // The count is replaced, not incremented, so the request must carry the new total.
            // With several in one batch the last one wins.
            endlessPlayedCountEntity.ReplaceInteger(entity.integer.Amount);
            endlessPlayedCountEntity.isToSave = true;
            
            entity.isDestroyed = true;
        }
    }
}
}
