/*
 * Answers UI entities that gain Setup and carry the shop soft currency packs request flag. Execute
 * builds one list of SoftCurrencyPacksData from the balancing map, copying the ID, name, image,
 * amount and price of each entry. It then attaches that same list to each request entity as its
 * response. Packs appear in the order the map enumerates them.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers soft currency pack requests with every pack from the shop balancing data.
    /// </summary>
    public class ShopSoftCurrencyPacksDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public ShopSoftCurrencyPacksDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIShopSoftCurrencyPacksRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<SoftCurrencyPacksData> packs = new List<SoftCurrencyPacksData>();
            // Only the map's values are read; the int key is not used, and the pack's Id comes
            // from the value's ID field.
            foreach (KeyValuePair<int, ShopSoftCurrencyPacksBalancingData> pair in stateContext.balancingDataEntity.shopSoftCurrencyPacksData.Map) {
                packs.Add(new SoftCurrencyPacksData {
                    Id = pair.Value.ID, Name = pair.Value.Name, Image = pair.Value.Image, Amount = pair.Value.Amount, Price = pair.Value.Price
                });
            }

            foreach (UIEntity entity in entities) {
                // Every request in the batch receives the same list instance.
                entity.AddUIShopSoftCurrencyPacksResponse(packs);
            }
        }
    }
}
