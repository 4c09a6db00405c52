/*
 * Forwards each EventSpendVirtualCurrency state entity to the ValvaTor event manager as a
 * spend-currency event with its currency id, gameplay id, change and resulting balance.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventSpendVirtualCurrencySystems : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public ValvaTorEventSpendVirtualCurrencySystems(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.EventSpendVirtualCurrency.Added()
            );
        }

        /// <summary>
        /// Events raised without an ValvaTor event manager are not forwarded.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            // Shared state only, so a missing manager drops the whole batch.
            return stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorEventManager;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Looked up once and used unchecked, since Filter has just required it.
            var eventManager = stateContext.valvaTorEntity.valvaTorEventManager.Manager;

            foreach (var entity in entities)
            {
                // Argument order matches the earn-currency system: currencyId, gameplayId,
                // currencyChange, currencyBalance.
                eventManager.AddEventSpendVirtualCurrency(entity.eventSpendVirtualCurrency.currencyId, entity.eventSpendVirtualCurrency.gameplayId, entity.eventSpendVirtualCurrency.currencyChange, entity.eventSpendVirtualCurrency.currencyBalance);
            }
        }
    }
}
