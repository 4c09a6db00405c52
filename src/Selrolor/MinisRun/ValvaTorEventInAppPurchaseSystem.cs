/*
 * Forwards each EventInAppPurchase state entity to the ValvaTor event manager as a purchase event
 * with its product id, product name, currency, quantity and value.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventInAppPurchaseSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public ValvaTorEventInAppPurchaseSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventInAppPurchase.Added()
            );
        }

        /// <summary>
        /// Purchases raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Only shared state is checked, so without the manager the whole batch is dropped, not
            // single entities.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // One lookup for the batch; Filter has just required the manager, so it is used
            // without a null check.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                eventManager.AddEventInAppPurchase(entity.eventInAppPurchase.productId, entity.eventInAppPurchase.productName, entity.eventInAppPurchase.currency, entity.eventInAppPurchase.quantity, entity.eventInAppPurchase.value);
            }
        }
    }
}
