/*
 * Answers selected-character requests by reading two named integer entities from the state context
 * and sending both ids to each requesting UI entity when it gains Setup.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CharSelectedDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public CharSelectedDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }
        
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUICharSelectedRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            var charSelectEntities = stateContext.GetEntitiesWithName("FirstCharSelectData");

            // Defaults to 0 when no FirstCharSelectData entity exists; SingleEntity expects
            // exactly one match, so the Count check only covers the empty case.
            int firstId = 0;
            if (charSelectEntities.Count > 0) {
                StateEntity charSelectEntity = charSelectEntities.SingleEntity();
                firstId = charSelectEntity.integer.Amount;
            }            

            charSelectEntities = stateContext.GetEntitiesWithName("SecondCharSelectData");

            // Defaults to 1 when SecondCharSelectData is absent, so with no stored selection at
            // all the response is (0, 1).
            int thirdId = 1;
            if (charSelectEntities.Count > 0) {
                StateEntity charSelectEntity = charSelectEntities.SingleEntity();
                thirdId = charSelectEntity.integer.Amount;
            }

            foreach (UIEntity entity in entities) {
                entity.AddUICharSelectedResponse(firstId, thirdId);
            }

        }
    }
}
