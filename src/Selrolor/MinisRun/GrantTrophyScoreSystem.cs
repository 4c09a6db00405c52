/*
 * Reacts when GrantTrophyScore is added to state entities and applies each grant in turn to one
 * progression entity, which is built from the saved level and amount the first time it is needed.
 * Grants in one batch add up, because each reads the progress the previous one left. Each grant
 * raises the level as far as its new amount allows, makes one unlock entity per level passed, and
 * sends the new amount and level out as saved-data entities. Only the progress from just before
 * the last grant of a batch is kept as the earlier state.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Adds granted trophy score to the trophy amount and raises the trophy level to the highest one
    /// whose required score the amount reaches; each level reached unlocks its land. The progression
    /// before the grant is kept beside the current one, so the result screen can show the gain.
    /// </summary>
    public class GrantTrophyScoreSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public GrantTrophyScoreSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.GrantTrophyScore.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasGrantTrophyScore;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            StateEntity progression = GetProgression();
            // Balancing map keyed by level number; it is read once per batch.
            Dictionary<int, TrophyLevelsBalancingData> levels = stateContext.balancingDataEntity.trophyLevelsBalancingData.Map;

            foreach (StateEntity entity in entities)
            {
                // Read again on each pass, because the ReplaceCurrentProgress call below changes
                // it for the next grant in the batch.
                CurrentProgressComponent last = progression.currentProgress;
                int amount = last.Amount + entity.grantTrophyScore.Amount;
                int level = last.Level;
                // Example: level 2 and amount 90, plus a grant of 30, gives 120; if level 3 needs
                // 100 and level 4 needs 150, the loop reaches 3 and stops. It also stops when the
                // map has no next level, so the amount can grow past the last requirement.
                while (levels.ContainsKey(level + 1) && amount >= levels[level + 1].Requiredscore)
                {
                    level++;
                    StateEntity unlocked = stateContext.CreateEntity();
                    unlocked.AddTrophyProgressionUnlockedLevel(level);
                    // Flagged destroyed as soon as it is made; it only carries the number of the
                    // level just reached.
                    unlocked.isDestroyed = true;
                }

                // Holds the values from before this grant, so the difference from the current
                // progress is this grant's gain.
                progression.ReplaceProgressBeforeLastUpdate(last.Level, last.Amount, last.Required);
                // Required is the next level's score, or 0 past the last level.
                progression.ReplaceCurrentProgress(level, amount, GetRequiredScore(level + 1));

                Send(TrophyProgressionAmountSaveDataSystem.TROPHY_AMOUNT_SAVE_SEND_KEY, amount);
                Send(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_SEND_KEY, level);
                // The grant is used up once it has been applied and saved.
                entity.isDestroyed = true;
            }
        }

        /// <summary>
        /// The progression entity starts from the saved trophy level and amount.
        /// </summary>
        private StateEntity GetProgression()
        {
            // Null until the first grant creates the entity below.
            StateEntity progression = stateContext.GetGroup(StateMatcher.TrophyProgression).GetSingleEntity();
            if (progression == null)
            {
                // Both saved values must each exist as one entity with that name.
                int level = stateContext.GetEntitiesWithName(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_KEY).SingleEntity().integer.Amount;
                int amount = stateContext.GetEntitiesWithName(TrophyProgressionAmountSaveDataSystem.TROPHY_AMOUNT_SAVE_KEY).SingleEntity().integer.Amount;
                progression = stateContext.CreateEntity();
                progression.isTrophyProgression = true;
                progression.AddCurrentProgress(level, amount, GetRequiredScore(level + 1));
            }

            return progression;
        }

        private int GetRequiredScore(int level)
        {
            TrophyLevelsBalancingData data;
            // A level missing from the map, such as the one after the last, gives 0.
            return stateContext.balancingDataEntity.trophyLevelsBalancingData.Map.TryGetValue(level, out data) ? data.Requiredscore : 0;
        }

        private void Send(string name, int value)
        {
            // A new entity on every call, holding the name and value for the save systems.
            StateEntity entity = stateContext.CreateEntity();
            entity.isSavedData = true;
            entity.AddName(name);
            entity.AddInteger(value);
        }
    }
}
