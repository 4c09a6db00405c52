/*
 * Turns a reward-video request into the next step of a daily mission exchange purchase. Each
 * RewardVideoBeginTransaction entity is a one-shot request: it is flagged for destruction, and the
 * most recent BoughtDailyMissionExchange entity is marked as an exchange. If a rewarded ad has
 * been fetched and loaded and the device has network reach, that entity takes the ad path.
 * Otherwise it begins the transaction directly, and BeginValidationTransactionSystem picks it up.
 */
using Entitas;
using o7;
using o7.enums;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BeginRewardVideoTransactionSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;
        public BeginRewardVideoTransactionSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.RewardVideoBeginTransaction);
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // The request is only flagged here; StateDestroySystem removes it.
                e.isDestroyed = true;

                StateEntity valvaTorEntity = Contexts.sharedInstance.state.valvaTorEntity;
                var entity = stateContext.GetEntities(StateMatcher.BoughtDailyMissionExchange).LastOrDefault();
                entity.isDailyMissionExchange = true;

                if (valvaTorEntity.isValvaTorRewardAdFetched && valvaTorEntity.valvaTorRewardedAdManager.Manager.IsVideoLoaded() && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    entity.isValvaTorRewardAdsShow = true;
                }
                else
                {
                    entity.isTransactionBegin = true;
                }
            }        
        }    
    }
}
