/*
 * Persists a single date-time for the free chest. Initialize creates the entry, and each SavedData
 * entity named FREE_CONST_SAVE_SEND_KEY copies its date onto it, marks it isToSave and is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class FreeChestSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    public const string FREE_CHEST_SAVE_KEY = "FreeChestData";
    public const string FREE_CONST_SAVE_SEND_KEY = "FreeChestDataSend";

    private readonly StateContext stateContext;

    public FreeChestSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }

    public void Initialize()
    {
        // The default handed over is the local clock time at the moment Initialize runs.
        stateContext.CreateDateTimeData(FREE_CHEST_SAVE_KEY, DateTime.Now, synchronizeInDashboard: true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(new TriggerOnEvent<StateEntity>[]
        {
            StateMatcher.SavedData.Added()
        });
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == FREE_CONST_SAVE_SEND_KEY;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        foreach (StateEntity entity in entities)
        {
            StateEntity freeChestEntity = stateContext.GetEntitiesWithName(FREE_CHEST_SAVE_KEY).SingleEntity();
            // Overwritten as sent, with no comparison to the stored date, so with several requests
            // in a batch the last one wins.
            freeChestEntity.ReplaceDateTime(entity.dateTime.Value);
            freeChestEntity.isToSave = true;

            entity.isDestroyed = true;
        }
    }
}
}
