/*
 * Answers UI entities that gain Setup and carry the trophy progression list request flag. Execute
 * takes the values of the trophy levels balancing map, sorts them by Level in ascending order, and
 * attaches the one sorted list to each request in the batch.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers trophy progression list requests with every trophy level of the balancing data, in
    /// level order.
    /// </summary>
    public class TrophyProgressionListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public TrophyProgressionListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUITrophyProgressionListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // OrderBy is stable, so entries that share a Level keep the order the map gives them.
            List<TrophyLevelsBalancingData> trophyLevels = stateContext.balancingDataEntity.trophyLevelsBalancingData.Map.Values
                .OrderBy(x => x.Level)
                .ToList();
            foreach (UIEntity entity in entities) {
                entity.AddUITrophyProgressionListResponse(trophyLevels);
            }
        }
    }
}
