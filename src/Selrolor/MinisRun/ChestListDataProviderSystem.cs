/*
 * Answers chest list requests by attaching a list of every ChestData value in the state context's
 * gatcha balancing map to each UI entity that gains Setup with the chest list request flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChestListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public ChestListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIChestListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<ChestData> chestList = CreateChestDataList();
            foreach (UIEntity entity in entities) { // filter ignores, so Setup is irrelevant...
                entity.AddUIChestListResponse(chestList);
            }
        }

        /// <summary>
        /// Values are added as stored in the map, with no conversion step, unlike the character and
        /// companion lists; an empty map yields an empty list rather than null.
        /// </summary>
        private List<ChestData> CreateChestDataList() {
            List<ChestData> lst = new List<ChestData>();
            foreach (KeyValuePair<int, ChestData> pair in stateContext.balancingDataEntity.gatchaBalancingData.Map) {
                lst.Add(pair.Value);
            }
            
            return lst;
        }
    }
}
