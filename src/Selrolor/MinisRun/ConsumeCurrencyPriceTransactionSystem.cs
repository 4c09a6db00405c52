/*
 * Takes the soft and hard currency price out of the player's balances once a transaction is
 * granted. It handles only granted transactions that are not yet complete and carry a currency
 * price. Each price present is subtracted from the integer on the Coins or HardCurrency entity,
 * and that entity is then flagged to be saved.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class ConsumeCurrencyPriceTransactionSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        public ConsumeCurrencyPriceTransactionSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.TransactionGranted);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isTransaction && !entity.isTransactionComplete &&
                   (entity.hasHardCurrencyPrice || entity.hasSoftCurrnecyPrice);
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // When both prices are present, both are charged, soft currency first.
                if (e.hasSoftCurrnecyPrice)
                {
                    ConsumeSoftCurrency(e.softCurrnecyPrice.Amount);
                }

                if (e.hasHardCurrencyPrice)
                {
                    ConsumeHardCurrency(e.hardCurrencyPrice.Amount);
                }
            }
        }

        private void ConsumeSoftCurrency(int amount)
        {
            var entity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
            // The balance drops by the full price; for example, 500 coins with a price of 120
            // becomes 380. ReplaceInteger lets reactive systems see the new balance.
            var newAmount = entity.integer.Amount - amount;
            entity.ReplaceInteger(newAmount);
            entity.isToSave = true;
        }

        private void ConsumeHardCurrency(int amount)
        {
            var entity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
            var newAmount = entity.integer.Amount - amount;
            entity.ReplaceInteger(newAmount);
            entity.isToSave = true;
        }
    }
}
