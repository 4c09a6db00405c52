/*
 * Handles store purchase results on the state context: each entity with a buy success, fail or
 * error component hides the loading spinner, is logged and is flagged destroyed. For a success,
 * the product id is looked up among the ValvaTor IAP packs, and each item of the pack becomes a
 * component on one new transaction entity: currency amounts, character or companion unlocks, an
 * epic chest or a revive offer. That entity is then marked as a begun transaction named after the
 * product.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Sirenix.OdinInspector;
using UnityEngine;
using Sirenix.Serialization;
using Selrolor.MinisRun;
using VALVATOR.O7ADSDK;

namespace VALVATOR
{
    public class ValvaTorPurchaseValidationSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uIContext;
        public ValvaTorPurchaseValidationSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            uIContext = context.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorIapBuySuccess, StateMatcher.ValvaTorIapBuyFail, StateMatcher.ValvaTorIapBuyError);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasValvaTorIapBuyError || entity.hasValvaTorIapBuyFail || entity.hasValvaTorIapBuySuccess;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // One spinner-hide action is created per result entity, so three results in a
                // batch create three actions.
                HideSpinner();

                if (e.hasValvaTorIapBuyError)
                    Debug.LogError("Alex hasValvaTorIapBuyError");

                if (e.hasValvaTorIapBuyFail)
                    Debug.LogError("Alex hasValvaTorIapBuyFail");

                if (e.hasValvaTorIapBuySuccess)
                {
                    Debug.LogError("Alex hasValvaTorIapBuySuccess");
                    UpdatePurchaseSuccessOnUi(e.valvaTorIapBuySuccess.productId, e.valvaTorIapBuySuccess.transform);
                }

                e.isDestroyed = true;
            }
        }

        void UpdatePurchaseSuccessOnUi(string id, RectTransform rectTransform)
        {

            Debug.Log(string.Format("updatePurchaseSuccessOnui()"));
            List<IapPacks> iapPacks = stateContext.valvaTorEntity.valvaTorIapuPacks.iapPacks;
            if (iapPacks == null)
                return;

            // The method returns before creating any entity if the list is null or no pack has
            // this id, so an unknown product grants nothing, though the caller still destroys the
            // trigger entity.
            IapPacks iap = iapPacks.Find(x => x.id == id);
            if (iap == null)
                return;

            var entity = stateContext.CreateEntity();
            foreach (Item item in iap.items)
            {
                if (item.name.Equals("diamonds"))
                {
                    // Replace is used rather than Add, so a pack listing diamonds twice, say 100
                    // then 50, ends with 50 on the entity.
                    entity.ReplaceBoughtHardCurrency(Convert.ToInt32(item.amount));
                    entity.ReplaceTransactionOrigin(rectTransform);
                }
                if (item.name.Equals("unlock"))
                {
                    var mapDatas = stateContext.balancingDataEntity.shopIAPsBalancingData;
                    // Takes the first balancing entry, in the map's enumeration order, whose
                    // Productid equals the purchased id.
                    var iaPsData = mapDatas.Map.FirstOrDefault(x => x.Value.Productid == id).Value;

                    // Each type entry reuses Index[0], so an entry listing both a character and a
                    // companion unlocks both with that same index.
                    for (int i = 0; i < iaPsData.ITEMTYPE.Length; i++)
                    {
                        if (iaPsData.ITEMTYPE[i].Equals(ItemType.Character))
                            entity.ReplaceBoughtUnlockCharacter(iaPsData.Index[0]);

                        else if (iaPsData.ITEMTYPE[i].Equals(ItemType.Companion))
                            entity.ReplaceBoughtUnlockCompanion(iaPsData.Index[0]);

                    }
                }
                if (item.name.Equals("coins"))
                {
                    entity.ReplaceBoughtSoftCurrency(Convert.ToInt32(item.amount));
                    entity.ReplaceTransactionOrigin(rectTransform);
                }
                if (item.name.Equals("chestEpic"))
                {
                    // Takes the chest data stored under key 3 of the gatchaBalancingData map and
                    // records it as a shop chest.
                    ChestData chestData = stateContext.balancingDataEntity.gatchaBalancingData.Map[3];
                    entity.ReplaceBoughtChest(chestData, ChestType.Shop);
                    MidenoIapHelper.BuyPreferenceEpicChest();
                    MidenoUIGlobal.instance.RefreshHomeScreen();
                }

                Debug.Log($"items  Name:   {item.name}");

                if (item.name.Equals("reviveOffer"))
                {
                    MidenoIapHelper.BuyFreeReviveOffer();
                    Debug.Log("MidenoIapHelper.BuyFreeReviveOffer();reviveOffer");
                }
            }
            // These are set after the loop, so the transaction flags and name are added even when
            // no item name matched; the id serves as both name arguments.
            entity.isTransactionBegin = true;
            entity.isTransaction = true;
            entity.AddTransactionName(id, id);
        }

        void SavePaidUserInfo()
        {
            var entity = stateContext.CreateEntity();
            entity.isSavedData = true;
            entity.AddName("PaidUserSend");
            entity.AddBoolean(true);
        }

        private void HideSpinner()
        {
            var action = uIContext.CreateEntity();
            action.isUIAction = true;
            action.isLoadingSpinnerHide = true;
        }


        void ShowExplanation(ExplanationType explanationType)
        {
            var action = uIContext.CreateEntity();
            action.isUIAction = true;                                                   
            action.AddUIDisplayExplanation(explanationType);
        }


    }
}
