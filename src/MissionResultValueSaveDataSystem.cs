/*
 * Tracks a best result value per mission world. Initialize creates a zero entry named
 * "ResultValue" plus each mission balancing key. Execute reads "ResultValueSend" entities,
 * resolves the entry for the current world index and keeps the highest amount seen, setting the
 * save flag whenever it writes. Every send entity is flagged destroyed, whether or not it was
 * accepted.
 */
using System.Collections.Generic;
using Entitas;

public class MissionResultValueSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;
    public const string RESULT_VALUE_SEND = "ResultValueSend";
    public const string RESULT_VALUE_KEY = "ResultValue";

    public MissionResultValueSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        foreach (var item in stateContext.balancingDataEntity.missionBalancingData.Map)
        {
            // There is one entry per mission map key, so any world index used in Execute needs a
            // matching key here.
            stateContext.CreateIntegerData(RESULT_VALUE_KEY + item.Key, 0, true);
        }
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == RESULT_VALUE_SEND;
    }
    
    protected override void Execute(List<StateEntity> entities)
    {
        // The world index is read at execution time, so a send is credited to whichever world is
        // current when the batch runs.
        var dataEntity = stateContext.GetEntitiesWithName(RESULT_VALUE_KEY + SettingsService.SettingsSO.WorldIndex).SingleEntity();
        // Read once before the loop and raised as sends are accepted, so each send in a batch is
        // compared with the best value so far: sends of 5 then 3 over a stored 2 leave 5.
        int currentAmount = dataEntity.integer.Amount;
        foreach (var entity in entities)
        {
            // The test is greater-or-equal, so resending the stored value, such as 5 over 5,
            // rewrites it and sets the save flag again.
            if (entity.integer.Amount >= currentAmount)
            {
                dataEntity.ReplaceInteger(entity.integer.Amount);
                currentAmount = entity.integer.Amount;
                dataEntity.isToSave = true;
            }

            entity.isDestroyed = true;
        }
    }
}
