/*
 * Persists whether the daily missions screen has been seen. Initialize creates the
 * dashboard-synchronized bool entry. Each SavedData entity named SCREEN_SEEN_SEND copies its
 * boolean onto that entry, marks it isToSave and is destroyed. When a batch holds several requests
 * they are applied in order, so the last value stays.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class DailyMissionsScreenSeenSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;

    public const string SCREEN_SEEN_SEND = "DailyMissionsScreenSeenSend";
    public const string SCREEN_SEEN_KEY = "DailyMissionsScreenSeen";

    public DailyMissionsScreenSeenSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }

    public void Initialize()
    {
        stateContext.CreateBoolData(SCREEN_SEEN_KEY, synchronizeInDashboard: true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == SCREEN_SEEN_SEND;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        // Looked up once per batch, since every request writes this same entry.
        StateEntity screenSeenEntity = stateContext.GetEntitiesWithName(SCREEN_SEEN_KEY).SingleEntity();

        foreach (StateEntity entity in entities)
        {
            screenSeenEntity.ReplaceBoolean(entity.boolean.Value);
            screenSeenEntity.isToSave = true;
        
            entity.isDestroyed = true;
        }
    }
}
}
