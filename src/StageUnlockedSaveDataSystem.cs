/*
 * Keeps the "StageUnlocked" integer, which starts at zero and only moves up. Execute compares each
 * "StageUnlockedSend" amount with the running highest value. It writes and sets the save flag when
 * the amount is at least that high. Lower sends are dropped, and every send entity is flagged
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;

public class StageUnlockedSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;
    public const string STAGE_UNLOCKED_KEY_SEND = "StageUnlockedSend";
    public const string STAGE_UNLOCKED_KEY = "StageUnlocked";

    public StageUnlockedSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        stateContext.CreateIntegerData(STAGE_UNLOCKED_KEY, 0, true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }
    
    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == STAGE_UNLOCKED_KEY_SEND;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        // A single entry that does not depend on the world index, unlike the per-world mission
        // tables. It comes from Initialize.
        var dataEntity = stateContext.GetEntitiesWithName(STAGE_UNLOCKED_KEY).SingleEntity();
        // Taken before the loop and raised as sends are stored, so sends of 4 then 3 over a stored 2 leave 4.
        int currentAmount = dataEntity.integer.Amount;
        foreach (var entity in entities)
        {
            // Equal amounts pass, so a send of 3 over a stored 3 rewrites it and requests a save
            // again.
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
