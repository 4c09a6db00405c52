/*
 * Stores the difficulty progress as a dashboard-synchronized integer. Initialize creates the
 * DIFFICULTY_PROGRESS_SAVE_KEY entry. Every SavedData entity named
 * DIFFICULTY_PROGRESS_SAVE_SEND_KEY copies its integer onto it, marks it isToSave and is
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class DifficultyProgressSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    public const string DIFFICULTY_PROGRESS_SAVE_KEY = "DifficultyProgress";
    public const string DIFFICULTY_PROGRESS_SAVE_SEND_KEY = "DifficultyProgressSend";

    private readonly StateContext stateContext;

    public DifficultyProgressSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }

    public void Initialize()
    {
        stateContext.CreateIntegerData(DIFFICULTY_PROGRESS_SAVE_KEY, synchronizeInDashboard: true);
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
        return entity.isSavedData && entity.name.Name == DIFFICULTY_PROGRESS_SAVE_SEND_KEY;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        foreach (StateEntity entity in entities)
        {
            StateEntity difficultyProgressEntity = stateContext.GetEntitiesWithName(DIFFICULTY_PROGRESS_SAVE_KEY).SingleEntity();
            // The sent amount replaces the stored one as is. The value is not added to the old
            // one, so requests must carry the full progress. With several requests in a batch the
            // last one wins.
            difficultyProgressEntity.ReplaceInteger(entity.integer.Amount);
            difficultyProgressEntity.isToSave = true;
            
            // Marking the request destroyed ends its use; only the named entry keeps the value.
            entity.isDestroyed = true;
        }
    }
}
}
