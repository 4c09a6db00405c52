/*
 * Stores the difficulty level as a dashboard-synchronized integer. Initialize creates the
 * DIFFICULTY_LEVEL_SAVE_KEY entry. Each SavedData entity named DIFFICULTY_LEVEL_SAVE_SEND_KEY
 * copies its integer onto that entry, flags it isToSave and is then destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class DifficultyLevelSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    public const string DIFFICULTY_LEVEL_SAVE_KEY = "DifficultyLevel";
    public const string DIFFICULTY_LEVEL_SAVE_SEND_KEY = "DifficultyLevelSend";

    private readonly StateContext stateContext;

    public DifficultyLevelSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }

    public void Initialize()
    {
        stateContext.CreateIntegerData(DIFFICULTY_LEVEL_SAVE_KEY, synchronizeInDashboard: true);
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
        return entity.isSavedData && entity.name.Name == DIFFICULTY_LEVEL_SAVE_SEND_KEY;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        foreach (StateEntity entity in entities)
        {
            // The entry is looked up again for every request in the batch.
            StateEntity difficultyLevelEntity = stateContext.GetEntitiesWithName(DIFFICULTY_LEVEL_SAVE_KEY).SingleEntity();
            // Overwrites without comparing, so with several requests in one batch the last value
            // wins, whether it is higher or lower.
            difficultyLevelEntity.ReplaceInteger(entity.integer.Amount);
            difficultyLevelEntity.isToSave = true;
            
            entity.isDestroyed = true;
        }
    }
}
}
