/*
 * Answers single-companion requests: each UI entity that gains Setup and has a companion single
 * request receives DataProviderHelper.GetCompData for its own CompId.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompSingleDataProviderSystem : ReactiveSystem<UIEntity> {

        public CompSingleDataProviderSystem(Contexts contexts) : base(contexts.uI) {
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.hasUICompSingleRequest;
        }

        /// <summary>
        /// Fed by RefreshCompanionSelectionSystem, which creates entities carrying both Setup and
        /// this request.
        /// </summary>
        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity entity in entities) {
                CSCompanionData companion = DataProviderHelper.GetCompData(entity.uICompSingleRequest.CompId);
                entity.AddUICompSingleResponse(companion);
            }
        }
    }
}
