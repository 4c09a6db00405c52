/*
 * Keeps the best endless-mode score. Each SavedData entity named ENDLESS_HIGH_SCORE_SEND is
 * compared with the running maximum, and only a larger value replaces the saved integer and sets
 * isToSave. Every request is destroyed whether or not it raised the score.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
public class EndlessHighScoreSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private readonly StateContext stateContext;

    public const string ENDLESS_HIGH_SCORE_SEND = "EndlessHighScoreSend";
    public const string ENDLESS_HIGH_SCORE_KEY = "EndlessHighScore";

    public EndlessHighScoreSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
    }

    public void Initialize()
    {
        stateContext.CreateIntegerData(ENDLESS_HIGH_SCORE_KEY, synchronizeInDashboard: true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == ENDLESS_HIGH_SCORE_SEND;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        StateEntity highScoreEntity = stateContext.GetEntitiesWithName(ENDLESS_HIGH_SCORE_KEY).SingleEntity();
        // The comparison uses the best value seen so far in the batch. If a batch brings 50 and then 40
        // against a saved 30, the saved value ends as 50.
        int localHighScore = highScoreEntity.integer.Amount;
        
        foreach (StateEntity entity in entities)
        {
            // The comparison is strictly greater, so an equal score neither rewrites the entry nor
            // flags it for saving again.
            if (entity.integer.Amount > localHighScore)
            {
                localHighScore = entity.integer.Amount;
                highScoreEntity.ReplaceInteger(entity.integer.Amount);
                highScoreEntity.isToSave = true;
            }

            // Lower scores are dropped here as well, so no request outlives the batch.
            entity.isDestroyed = true;
        }
    }
}
}
