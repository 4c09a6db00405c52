/*
 * Drives rewarded ads through the O7AD reward ad manager stored on the valvaTor entity. Initialize
 * subscribes to the manager's events and starts the first fetch if the game is ready and no fetch
 * has been requested or completed; TearDown unsubscribes. Adding ValvaTorRewardAdsShow shows an
 * ad. A successful load marks the ad as fetched, and a reward stores the provider ID in
 * ValvaTorRewardAwarded. A close or a show failure clears the fetched flag, fetches again and
 * creates a ValvaTorRewardTransaction entity. The close system turns that entity into
 * isTransactionBegin on the show entities.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR.O7ADSDK;

namespace VALVATOR
{
    public sealed class ValvaTorRewardAdSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem
    {
        /// <summary>
        /// Assigned in Initialize and again in TearDown; it stays null when Initialize finds no
        /// valvaTor entity.
        /// </summary>
        private O7ADRewardAdManager o7AdRewardAdManager;
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;
    
        public ValvaTorRewardAdSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null)
            {
                return;
            }

            o7AdRewardAdManager = stateContext.valvaTorEntity.valvaTorRewardedAdManager.Manager;
            o7AdRewardAdManager.OnRewardAdClosed += OnRewardAdClosed;
            o7AdRewardAdManager.OnRewardRecieved += OnRewardReceived;
            o7AdRewardAdManager.OnRewardAdLoadSuccess += OnRewardAdLoadSuccess;
            o7AdRewardAdManager.OnRewardAdLoadFail += OnRewardAdLoadFail;
            o7AdRewardAdManager.OnRewardAdShowSuccess += OnRewardAdShowSuccess;
            o7AdRewardAdManager.OnRewardAdShowFail += OnRewardAdShowFail;

            // All three conditions must hold. For example, ready true, requested false and fetched
            // false starts a fetch, while an earlier request or a loaded ad skips it.
            if (stateContext.valvaTorEntity.isValvaTorReadyToLoadGame && 
                !stateContext.valvaTorEntity.isValvaTorRewardAdsFetchRequested && 
                !stateContext.valvaTorEntity.isValvaTorRewardAdFetched)
            {
                // The requested flag is set first, so a later Initialize does not start a second
                // fetch.
                stateContext.valvaTorEntity.isValvaTorRewardAdsFetchRequested = true;
                o7AdRewardAdManager.FetchRewardsAd();
            }
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null)
            {
                return;
            }
            
            // The manager is read again from the entity, so the handlers are removed from
            // whichever manager it holds at teardown.
            o7AdRewardAdManager = stateContext.valvaTorEntity.valvaTorRewardedAdManager.Manager;
            o7AdRewardAdManager.OnRewardAdClosed -= OnRewardAdClosed;
            o7AdRewardAdManager.OnRewardRecieved -= OnRewardReceived;
            o7AdRewardAdManager.OnRewardAdLoadSuccess -= OnRewardAdLoadSuccess;
            o7AdRewardAdManager.OnRewardAdLoadFail -= OnRewardAdLoadFail;
            o7AdRewardAdManager.OnRewardAdShowSuccess -= OnRewardAdShowSuccess;
            o7AdRewardAdManager.OnRewardAdShowFail -= OnRewardAdShowFail;
        }

        private void OnRewardAdLoadSuccess()
        {
            stateContext.valvaTorEntity.isValvaTorRewardAdFetched = true;
        }

        private void OnRewardAdLoadFail(string error)
        {
            //do nothing
        }
        
        private void OnRewardAdShowSuccess()
        {
            //do nothing
        }
    
    
        private void OnRewardAdShowFail()
        {
            // A new ad is requested before the transaction entity is created, so the next show
            // does not depend on the transaction handling.
            ReFetchVideo();
            FinishTransaction();
        }
        
        private void OnRewardAdClosed()
        {
            ReFetchVideo();
            FinishTransaction();
        }

        private void OnRewardReceived(string providerID)
        {
            // Replace overwrites any earlier provider ID instead of failing on an existing
            // component.
            stateContext.valvaTorEntity.ReplaceValvaTorRewardAwarded(providerID);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorRewardAdsShow.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null && entity.isValvaTorRewardAdsShow;
        }

        /// <summary>
        /// Shows one ad per batch however many show entities were added; the entities are not
        /// destroyed here.
        /// </summary>
        protected override void Execute(List<StateEntity> entities)
        {
            o7AdRewardAdManager.ShowRewardsAd();
        }

        private void FinishTransaction()
        {
            var entity = stateContext.CreateEntity();
            // The new entity is the trigger for ValvaTorRewardAdCloseSystem.
            entity.isValvaTorRewardTransaction = true;
        }
        
        private void ReFetchVideo()
        {
            // The flag stays false until OnRewardAdLoadSuccess sets it again for the new fetch.
            stateContext.valvaTorEntity.isValvaTorRewardAdFetched = false;
            o7AdRewardAdManager.FetchRewardsAd();
        }
    }
}
