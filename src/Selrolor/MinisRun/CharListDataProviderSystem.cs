/*
 * Answers character list requests: UI entities that gain Setup while flagged with the character
 * list request receive one list, with a character entry for every key in the static character
 * balancing map, built through DataProviderHelper.GetCharData.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CharListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public CharListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUICharListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<CSCharacterData> chars = CreateCharDataList();
            foreach (UIEntity entity in entities) { // filter ignores, so Setup is irrelevant...
                entity.AddUICharListResponse(chars);
            }
        }

        /// <summary>
        /// Only the map keys are used here; each entry's full data comes from GetCharData, and the
        /// list follows the map's enumeration order.
        /// </summary>
        private List<CSCharacterData> CreateCharDataList() {
            List<CSCharacterData> lst = new List<CSCharacterData>();
            foreach (KeyValuePair<int, CharactersStaticBalancingData> keyValuePair in stateContext.balancingDataEntity.characterStaticBalancingData.Map) {
                lst.Add(DataProviderHelper.GetCharData(keyValuePair.Key));
            }
            return lst;
        }
    }
}
