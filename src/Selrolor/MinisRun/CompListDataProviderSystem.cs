/*
 * Answers companion list requests: UI entities that gain Setup while flagged with the companion
 * list request receive one shared list, with an entry for each key of the static companion
 * balancing map.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public CompListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUICompanionListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<CSCompanionData> comps = CreateCompDataList();
            foreach (UIEntity entity in entities) { // filter ignores, so Setup is irrelevant...
                entity.AddUICompanionListResponse(comps);
            }
        }

        /// <summary>
        /// Map keys are passed to DataProviderHelper.GetCompData, which builds each entry; the
        /// map's values are not read here, and the order follows the map's enumeration.
        /// </summary>
        private List<CSCompanionData> CreateCompDataList() {
            List<CSCompanionData> lst = new List<CSCompanionData>();
            foreach (KeyValuePair<int, CompanionsStaticBalancingData> keyValuePair in stateContext.balancingDataEntity.companionsStaticBalancingData.Map) {
                lst.Add(DataProviderHelper.GetCompData(keyValuePair.Key));
            }
            return lst;
        }
    }
}
