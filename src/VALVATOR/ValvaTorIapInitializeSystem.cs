/*
 * Builds the in-app purchase price map that the purchase system checks. Initialize caches the
 * purchase and data managers and sends the purchase manager a comma-joined list of every product
 * id in the shop balancing data. When a state entity gains ValvaTorIapItemsFetchRequest, the pack
 * list JSON from the data manager is parsed and stored on the SDK entity. A map from pack id to
 * the price string the purchase manager reports is stored with it. Entities gaining
 * ValvaTorReadyToLoadGame go to the other branch.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
namespace VALVATOR
{
    public class ValvaTorIapInitializeSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        readonly StateContext stateContext;
        VALVATORPurchaseManager purchaseManager;
        private VALVATORDataManager dataManager;
        public ValvaTorIapInitializeSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            purchaseManager = stateContext.valvaTorEntity.valvaTorPurchaseManager.Manager;
            dataManager = stateContext.valvaTorEntity.valvaTorDataManager.Manager;
            CheckAndroidBillingAvailableIfNeeded();
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // The two matchers share one collector, so an entity gaining either component is
            // collected.
            return context.CreateCollector(StateMatcher.ValvaTorIapItemsFetchRequest.Added(), StateMatcher.ValvaTorReadyToLoadGame.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                if (entity.isValvaTorIapItemsFetchRequest)
                {
                    // The fetch request is marked destroyed at once; ReadyToLoadGame entities in
                    // the else branch are not.
                    entity.isDestroyed = true;
                    string json = dataManager.GetIAPuPacks();
                    // An empty reply leaves both the pack list and the price map as they were.
                    if (!string.IsNullOrEmpty(json))
                    {
                        List<IapPacks> iapPacksFromServer = json.ToList<IapPacks>();
                        stateContext.valvaTorEntity.ReplaceValvaTorIapuPacks(iapPacksFromServer);
                        // The price map is built from the server packs, so it only holds ids the
                        // server listed and the purchase manager could price.
                        stateContext.valvaTorEntity.ReplaceValvaTorIapItemPriceData(CreateAndroidPacksDictionary(iapPacksFromServer));
                    }
                }
                else
                {
                    CheckiOSBillingAvailableIfNeeded();
                }
            }
        }


        private Dictionary<string, string> CreateiOSPacksDictionary(List<IapPacks> iapPacksFromServer)
        {
            List<ValidIapPacks> validIapPacks = stateContext.valvaTorEntity.hasValvaTorValidIapPacks ?
                stateContext.valvaTorEntity.valvaTorValidIapPacks.iapValidPacks
                : purchaseManager.GetValidIAPProducts().ToList<ValidIapPacks>();

            Dictionary<string, string> packIdToFormattedPriceDictionary = new Dictionary<string, string>();
            foreach (var pack in validIapPacks)
            {
                if (iapPacksFromServer.Exists(x => x.id == pack.id))
                {
                    packIdToFormattedPriceDictionary.Add(pack.id, pack.formattedPrice);
                }
            }
            return packIdToFormattedPriceDictionary;
        }

        private Dictionary<string, string> CreateAndroidPacksDictionary(List<IapPacks> iapPacksFromServer)
        {
            Dictionary<string, string> packIdToFormattedPriceDictionary = new Dictionary<string, string>();
            foreach (var pack in iapPacksFromServer)
            {
                var priceString = purchaseManager.GetPrice(pack.id);
                // Example: for packs a, b and c where GetPrice(b) returns null, the map holds only
                // a and c, so IsPurchasePossible in the purchase system fails for b.
                if(priceString == null) continue;
                
                // Dictionary.Add throws ArgumentException if the server list repeats an id.
                packIdToFormattedPriceDictionary.Add(pack.id, priceString);
            }
            return packIdToFormattedPriceDictionary;
        }

        private void CheckAndroidBillingAvailableIfNeeded()
        {
            List<string> productIdAllList = new List<string>();
            ShopIAPsBalancingDataComponent shopIAPsBalancingDataComponent = stateContext.balancingDataEntity.shopIAPsBalancingData;
            foreach (ShopIAPsBalancingData currentShopIAPsBalancingData in shopIAPsBalancingDataComponent.Map.Values)
            {
                productIdAllList.Add(currentShopIAPsBalancingData.Productid);
            }

            // Example: product ids p1 and p2 are sent as "p1,p2"; with no balancing entries the
            // string is empty.
            string stringToSubmit = string.Join(",", productIdAllList.ToArray());
            purchaseManager.CheckBillingAvailable(stringToSubmit);
        }

        private void CheckiOSBillingAvailableIfNeeded()
        {

        }
    }
}
