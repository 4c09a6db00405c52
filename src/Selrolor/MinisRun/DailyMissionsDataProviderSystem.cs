/*
 * Answers current daily mission requests by passing the mission collection held on the
 * DailyMissionData state entity to every UI entity that gains Setup with the request flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class DailyMissionsDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public DailyMissionsDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }
        
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUICurrentDailyMissionsRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // There is no Count check here: SingleEntity expects exactly one DailyMissionData
            // entity, and the collection is read once and shared by all responses.
            var missionEntity = stateContext.GetEntitiesWithName("DailyMissionData").SingleEntity();
            var missions = missionEntity.dailyMissionsCollection.Collection;
            
            foreach (UIEntity entity in entities) {                
                entity.AddUICurrentDailyMissionsResponse(missions);
            }
        }
    }
}
