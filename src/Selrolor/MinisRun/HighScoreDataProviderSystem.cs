/*
 * Reacts to UI entities that get Setup and keeps only those that ask for the high score. Each of
 * them is answered by adding the saved endless high score as a response component.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers the high score request with the saved endless high score.
    /// </summary>
    public class HighScoreDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public HighScoreDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIHighScoreRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // Read once for the whole batch from the one saved-data entity with that name.
            int highScore = stateContext.GetEntitiesWithName(EndlessHighScoreSaveDataSystem.ENDLESS_HIGH_SCORE_KEY).SingleEntity().integer.Amount;
            foreach (UIEntity entity in entities) {
                entity.AddUIHighScoreResponse(highScore);
            }
        }
    }
}
