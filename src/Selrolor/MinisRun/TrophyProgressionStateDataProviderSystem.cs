/*
 * Answers UI entities that gain Setup and carry the UITropgyProgressionStateRequest flag. Execute
 * prefers the live trophy progression state entity and copies its current progress and its
 * progress before the last update into each response. Without that entity, it falls back to the
 * saved level and amount plus the balancing data, and fills the current and last values with the
 * same numbers.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers trophy progression state requests with the trophy level and amount and the score
    /// the next level requires, now and before the last grant; before any grant, both are the
    /// saved ones.
    /// </summary>
    public class TrophyProgressionStateDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public TrophyProgressionStateDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUITropgyProgressionStateRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // GetSingleEntity gives null when the group is empty, which selects the saved-data
            // fallback below.
            StateEntity progression = stateContext.GetGroup(StateMatcher.TrophyProgression).GetSingleEntity();
            if (progression != null) {
                foreach (UIEntity entity in entities) {
                    entity.AddUITrophyProgressionStateResponse(new TrophyProgressionStateData {
                        CurrentLevel = progression.currentProgress.Level,
                        CurrentAmount = progression.currentProgress.Amount,
                        CurrentRequired = progression.currentProgress.Required,
                        LastLevel = progression.progressBeforeLastUpdate.Level,
                        LastAmount = progression.progressBeforeLastUpdate.Amount,
                        LastRequired = progression.progressBeforeLastUpdate.Required
                    });
                }
                // Returning here keeps the fallback from adding a second response to the same
                // entities.
                return;
            }

            int level = GetSavedInt(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_KEY);
            int amount = GetSavedInt(TrophyProgressionAmountSaveDataSystem.TROPHY_AMOUNT_SAVE_KEY);
            // The required score is that of the next level: with saved level 2, the balancing
            // entry keyed 3 is used.
            int required = GetRequiredScore(level + 1);

            foreach (UIEntity entity in entities) {
                entity.AddUITrophyProgressionStateResponse(new TrophyProgressionStateData {
                    CurrentLevel = level,
                    CurrentAmount = amount,
                    CurrentRequired = required,
                    LastLevel = level,
                    LastAmount = amount,
                    LastRequired = required
                });
            }
        }

        private int GetSavedInt(string name) {
            HashSet<StateEntity> savedEntities = stateContext.GetEntitiesWithName(name);
            // A missing save entry reads as 0, so with nothing saved the response shows level 0
            // and amount 0.
            return savedEntities.Count > 0 ? savedEntities.SingleEntity().integer.Amount : 0;
        }

        private int GetRequiredScore(int level) {
            TrophyLevelsBalancingData data;
            // A level with no balancing entry, such as one past the last, gets a required score of
            // 0.
            return stateContext.balancingDataEntity.trophyLevelsBalancingData.Map.TryGetValue(level, out data) ? data.Requiredscore : 0;
        }
    }
}
