/*
 * Answers chest reward requests by copying the request's Chest and Rewards unchanged into a
 * response on the same UI entity once it gains Setup; no state context is read.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChestRewardDataProvider : ReactiveSystem<UIEntity> {
        
        public ChestRewardDataProvider(Contexts contexts) : base(contexts.uI) {
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        /// <summary>
        /// Filter tests for the component itself rather than a flag, since this request carries
        /// data.
        /// </summary>
        protected override bool Filter(UIEntity entity) {
            return entity.hasUIChestRewardRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity entity in entities) {
                entity.AddUIChestRewardResponse(entity.uIChestRewardRequest.Chest, entity.uIChestRewardRequest.Rewards);
            }
        }
    }
}
