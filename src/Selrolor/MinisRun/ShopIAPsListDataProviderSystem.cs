/*
 * Builds one list per batch of setup entities that ask for in-app packs. It joins the shop
 * balancing entries with the store prices and pack data held on the ValvaTor state entity. The
 * same list instance is added as the response to every requesting entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers in-app purchase list requests with the packs the store has priced, in the shop
    /// balancing order; an SDK pack's "diamonds" reward overrides the balancing amount.
    /// </summary>
    public class ShopIAPsListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public ShopIAPsListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            // Any Setup triggers this system, but only entities that asked for the list get a
            // response.
            return entity.isUIShopIAPsListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<IAPsData> iaps = CreateIAPsList();
            foreach (UIEntity entity in entities) {
                entity.AddUIShopIAPsListResponse(iaps);
            }
        }

        private List<IAPsData> CreateIAPsList() {
            List<IAPsData> iaps = new List<IAPsData>();
            StateEntity valvaTorEntity = stateContext.valvaTorEntity;
            Dictionary<string, string> prices = valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary;
            foreach (ShopIAPsBalancingData data in stateContext.balancingDataEntity.shopIAPsBalancingData.Map.Values) {
                // Packs without a store price are skipped, so an empty price table yields an empty
                // list.
                if (!prices.ContainsKey(data.Productid)) {
                    continue;
                }

                // The first balancing amount is the default when no SDK pack matches or the
                // matching pack has no diamonds item.
                int amount = data.Amount[0];
                IapPacks pack = valvaTorEntity.hasValvaTorIapuPacks && valvaTorEntity.valvaTorIapuPacks.iapPacks != null
                    ? valvaTorEntity.valvaTorIapuPacks.iapPacks.Find(iap => iap.id.Equals(data.Productid))
                    : null;
                if (pack != null) {
                    foreach (var reward in pack.items) {
                        // If several items are named diamonds, the last one's amount wins.
                        if (reward.name.Equals("diamonds")) {
                            amount = (int)reward.amount;
                        }
                    }
                }

                iaps.Add(new IAPsData {
                    Id = data.ID, Name = data.Name, Image = data.Image, Amount = amount, Price = prices[data.Productid], ProductId = data.Productid
                });
            }

            return iaps;
        }
    }
}
