/*
 * Answers selected-companion requests by reading the CompSelectData integer entity from the state
 * context and sending its id, plus a selected flag, to each requesting UI entity on Setup.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompSelectedDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public CompSelectedDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }
        
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUICompSelectedRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            var stateEntities = stateContext.GetEntitiesWithName("CompSelectData");
            // With no CompSelectData entity the response is (0, false); otherwise -1 means no
            // companion, so Amount 3 gives (3, true) and -1 gives (-1, false).
            int compId = 0;
            bool isSelected = false;
            if (stateEntities.Count > 0) {
                StateEntity compSelectEntity = stateEntities.SingleEntity();
                compId = compSelectEntity.integer.Amount;
                isSelected = (compSelectEntity.integer.Amount == -1) ? false : true;
            }            

            foreach (UIEntity entity in entities) {
                entity.AddUICompSelectedResponse(compId, isSelected);
            }

        }
    }
}
