/*
 * Runs in-app buy and restore requests through the purchase manager and turns its callbacks into
 * state entities. Execute checks connectivity, then starts a purchase only for a product present
 * in the price map built by ValvaTorIapInitializeSystem, or starts a restore; either one shows a
 * loading spinner, and a refused request shows an explanation popup instead. The buy request's
 * RectTransform is kept in a field until the success callback reports it with the bought item.
 * Configuration success and the valid-products callback each create a fetch request that rebuilds
 * the price map.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
namespace VALVATOR
{
    public class ValvaTorPurchaseSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;

        VALVATORPurchaseManager purchaseManager;

        RectTransform originRectTransform;

        public ValvaTorPurchaseSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            uiContext = context.uI;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            purchaseManager = stateContext.valvaTorEntity.valvaTorPurchaseManager.Manager;
            purchaseManager.OnConfigurationSuccess += OnPurchaseAvailable;
            purchaseManager.OnConfigurationFailed += OnConfigurationFailed;
            purchaseManager.OnPurchaseSucceeded += OnPurchaseSucceeded;
            purchaseManager.OnPurchaseFailed += OnPurchaseFailed;
            purchaseManager.OnPurchasesRestored += OnPurchaseRestored;
            purchaseManager.OnLoadedValidIAPProducts += OnValidIapItemsLoaded;
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null) return;
            purchaseManager = stateContext.valvaTorEntity.valvaTorPurchaseManager.Manager;
            purchaseManager.OnConfigurationSuccess -= OnPurchaseAvailable;
            purchaseManager.OnConfigurationFailed -= OnConfigurationFailed;
            purchaseManager.OnPurchaseSucceeded -= OnPurchaseSucceeded;
            purchaseManager.OnPurchaseFailed -= OnPurchaseFailed;
            purchaseManager.OnPurchasesRestored -= OnPurchaseRestored;
            purchaseManager.OnLoadedValidIAPProducts -= OnValidIapItemsLoaded;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorIapBuyRequest.Added(), StateMatcher.ValvaTorIapRestoreRequest.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Reachability is checked per entity, before any manager call; with no network the
                // popup is shown and Execute returns at once.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    ShowErrorPopUp(ExplanationType.NoInternet);
                    entity.isDestroyed = true;
                    return;
                }

                if (entity.hasValvaTorIapBuyRequest)
                {
                    // The log entity is created for every buy request, including ones refused
                    // below.
                    LogIapRequest(entity.valvaTorIapBuyRequest.productId);
                }

                // A buy needs purchasing available and a priced product; a restore needs only
                // purchasing available.
                if (entity.hasValvaTorIapBuyRequest && purchaseManager.IsPurchasingAvailable() &&
                    IsPurchasePossible(entity.valvaTorIapBuyRequest.productId))
                {
                    purchaseManager.StartPurchasing(entity.valvaTorIapBuyRequest.productId);
                    // Only one origin transform is held, so a second buy started before the first
                    // succeeds overwrites it.
                    originRectTransform = entity.valvaTorIapBuyRequest.transform;
                    // Entities that start a buy or restore are not marked destroyed here, unlike
                    // refused ones.
                    ShowLoading();
                }
                else if (entity.isValvaTorIapRestoreRequest && purchaseManager.IsPurchasingAvailable())
                {
                    originRectTransform = null;
                    purchaseManager.RestorePurchases();
                    ShowLoading();
                }
                else
                {
                    ShowErrorPopUp(ExplanationType.IapNotAvailable);
                    entity.isDestroyed = true;
                }
            }
        }

        private void OnPurchaseAvailable()
        {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorIapItemsFetchRequest = true;

        }

        private void OnConfigurationFailed()
        {
        }

        private void OnPurchaseFailed(string jsonString)
        {
            StateEntity stateEntity = stateContext.CreateEntity();
            // A reply containing CANCELED becomes a BuyFail entity and any other reply a BuyError
            // entity, so a cancel can be told apart from other failures.
            if (jsonString.Contains("CANCELED"))
            {
                stateEntity.AddValvaTorIapBuyFail(jsonString);
            }
            else
            {
                stateEntity.AddValvaTorIapBuyError(jsonString);
            }
        }

        private void OnPurchaseRestored(string jsonString)
        {
        }

        private void OnPurchaseSucceeded(string jsonString)
        {
            PurchaseData purchaseData = JsonUtility.FromJson<PurchaseData>(jsonString);

            // Fresh purchases of items whose id lacks "unlock" are consumed; restored purchases
            // and unlock items are not.
            if (!purchaseData.justRestore && IsNotNonConsumable(purchaseData))
            {
                purchaseManager.ConsumePurchase(purchaseData.itemId);
            }

            // Consuming happens before this state check, so it runs for any parsed reply, not just
            // Purchased ones.
            if (purchaseData.purchaseState == PurchaseState.Purchased)
            {
                StateEntity stateEntity = stateContext.CreateEntity();
                // Replace on a new entity acts as Add; the success carries the origin transform
                // stored at buy time, which is null after a restore.
                stateEntity.ReplaceValvaTorIapBuySuccess(purchaseData.itemId, originRectTransform);
            }
        }

        private bool IsNotNonConsumable(PurchaseData purchaseData)
        {
            // Example: an id containing "unlock" counts as non-consumable, so this returns false
            // and the item is not consumed.
            return !purchaseData.itemId.Contains("unlock");
        }

        private void OnValidIapItemsLoaded(string json)
        {
            if (string.IsNullOrEmpty(json)) return;
            try
            {
                // Parsing errors, and the Entitas exception from Add when the SDK entity already
                // has ValidIapPacks, are caught below; in either case no fetch request is made.
                List<ValidIapPacks> validIapPacks = json.ToList<ValidIapPacks>();
                stateContext.valvaTorEntity.AddValvaTorValidIapPacks(validIapPacks);
                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorIapItemsFetchRequest = true;
            }
            catch (System.Exception e)
            {
                Debug.LogWarning($"[ValvaTorPurchaseSystem] iap items not loaded: {e.Message}");
            }
        }

        private void ShowErrorPopUp(ExplanationType type)
        {
            UIEntity createEntity = uiContext.CreateEntity();
            // Both helpers build a UIAction entity with one payload: an explanation type or a
            // spinner flag.
            createEntity.isUIAction = true;
            createEntity.AddUIDisplayExplanation(type);
        }

        private void ShowLoading()
        {
            UIEntity createEntity = uiContext.CreateEntity();
            createEntity.isUIAction = true;
            createEntity.AddLoadingSpinnerShow(true);
        }

        private void LogIapRequest(string productID)
        {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.AddLogValvaTorIapBuyRequest(productID);
        }

        private bool IsPurchasePossible(string id)
        {
            StateEntity sdkEntity = stateContext.valvaTorEntity;
            // True only when the price map exists and holds the id; before the first fetch every
            // buy is refused.
            return sdkEntity != null && sdkEntity.hasValvaTorIapItemPriceData && sdkEntity.valvaTorIapItemPriceData.pricesDictionary.ContainsKey(id);
        }
    }
}
