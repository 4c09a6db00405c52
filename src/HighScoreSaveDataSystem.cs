/*
 * Keeps one high score per mission world. Initialize creates a zero integer entry named
 * "HighScore" plus each key of the mission balancing map. Execute takes the collected
 * "HighScoreSend" entities and compares them with the entry for the current world index. Only a
 * strictly higher amount replaces the stored score and marks it for saving. Every send entity is
 * flagged destroyed after it is read.
 */
using System.Collections.Generic;
using Entitas;

public class HighScoreSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;
    public const string HighScoreSend = "HighScoreSend";
    public const string HighScoreKey = "HighScore";

    public HighScoreSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        foreach (var item in stateContext.balancingDataEntity.missionBalancingData.Map)
        {
            // Seeded at zero with false as the third argument, where the result and mission tables
            // pass true.
            stateContext.CreateIntegerData(HighScoreKey + item.Key, 0, false);
        }
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == HighScoreSend;
    }
    
    protected override void Execute(List<StateEntity> entities)
    {
        // The world index is read when the batch runs, so index 2 selects "HighScore2". The index
        // has to match a key seeded in Initialize.
        var dataEntity = stateContext.GetEntitiesWithName(HighScoreKey + SettingsService.SettingsSO.WorldIndex).SingleEntity();
        // The comparison uses the best value so far in the batch, so in one batch of 90 then 80 over
        // a stored 50, 90 stays.
        int currentAmount = dataEntity.integer.Amount;
        foreach (var entity in entities)
        {
            // The comparison is strict, so a send of 50 over a stored 50 changes nothing and sets
            // no save flag.
            if (entity.integer.Amount > currentAmount)
            {
                dataEntity.ReplaceInteger(entity.integer.Amount);
                currentAmount = entity.integer.Amount;
                dataEntity.isToSave = true;
            }

            entity.isDestroyed = true;
        }
    }
}
