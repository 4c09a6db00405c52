/*
 * Forwards each EventEarnVirtualCurrency state entity to the ValvaTor event manager as an
 * earn-currency event with its currency id, gameplay id, change and resulting balance.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventEarnVirtualCurrencySystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public ValvaTorEventEarnVirtualCurrencySystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventEarnVirtualCurrency.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Reads only shared state, so without the manager the entire batch is discarded.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // One lookup per batch, used unchecked because Filter just required the manager.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                // Arguments follow the order currencyId, gameplayId, currencyChange,
                // currencyBalance, as in the spend system.
                eventManager.AddEventEarnVirtualCurrency(entity.eventEarnVirtualCurrency.currencyId, entity.eventEarnVirtualCurrency.gameplayId, entity.eventEarnVirtualCurrency.currencyChange, entity.eventEarnVirtualCurrency.currencyBalance);
            }
        }
    }
}
