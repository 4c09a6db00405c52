/*
 * Answers UI entities that gain Setup and ask for total coins, total gems or both. Execute reads
 * both saved amounts from the state entities named Coins and HardCurrency. It then adds to each
 * request the response it asked for, so an entity flagged for both gets both.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers the total coins and total gems requests with the saved soft and hard currency.
    /// </summary>
    public class TotalCurrencyDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public TotalCurrencyDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUITotalCoinsRequest || entity.isUITotalGemsRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // Both names are read even when only one kind is requested in the batch.
            int coins = stateContext.GetEntitiesWithName("Coins").SingleEntity().integer.Amount;
            int gems = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity().integer.Amount;
            foreach (UIEntity entity in entities) {
                if (entity.isUITotalCoinsRequest) {
                    entity.AddUITotalCoinsResponse(coins);
                }

                if (entity.isUITotalGemsRequest) {
                    entity.AddUITotalGemsResponse(gems);
                }
            }
        }
    }
}
