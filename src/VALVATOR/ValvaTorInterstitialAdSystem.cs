/*
 * Shows interstitial ads for request entities on the state context and listens to the interstitial
 * manager's events. Initialize attaches the handlers and TearDown detaches them, both only when
 * the ValvaTor entity exists, so that entity must already exist when Initialize runs. Requests
 * pass only after the EndTutorial level is unlocked and only for users not flagged as paid.
 */
using Entitas;
using System.Collections.Generic;
using VALVATOR.O7ADSDK;

namespace VALVATOR
{
    public sealed class ValvaTorInterstitialAdSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;
        /// <summary>
        /// Holds Time.timeScale as it was when the last show succeeded; it starts at 1.
        /// </summary>
        private float lastRequestTimeScale = 1.0f;

        public ValvaTorInterstitialAdSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        public void Initialize()
        {
            if(stateContext.valvaTorEntity == null) return;

            // TearDown reads the manager from the entity again, so its -= calls match only while
            // that component still holds this same instance.
            var manager = stateContext.valvaTorEntity.valvaTorInterstitialAdManager.Manager;
            manager.OnInterstitialLoadSuccess += OnInterstitialLoadSuccess;
            manager.OnInterstitialLoadFail += OnInterstitialLoadFail;
            manager.OnInterstitialShowSuccess += OnInterstitialShowSuccess;
            manager.OnInterstitialShowFail += OnInterstitialShowFail;
            manager.OnInterstitialClosed += OnInterstitialClosed;
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null) return;

            var manager = stateContext.valvaTorEntity.valvaTorInterstitialAdManager.Manager;
            manager.OnInterstitialLoadSuccess -= OnInterstitialLoadSuccess;
            manager.OnInterstitialLoadFail -= OnInterstitialLoadFail;
            manager.OnInterstitialShowSuccess -= OnInterstitialShowSuccess;
            manager.OnInterstitialShowFail -= OnInterstitialShowFail;
            manager.OnInterstitialClosed -= OnInterstitialClosed;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorInterstitialAd);
        }

        protected override bool Filter(StateEntity entity)
        {
            // This is checked when the system runs, so a request whose component was removed in
            // the meantime, or a user marked paid in the meantime, is skipped; skipped requests
            // are not retried because the collector is cleared.
            return stateContext.valvaTorEntity != null && entity.hasValvaTorInterstitialAd && Selrolor.MinisRun.TutorialHelpers.IsTutorialLevelUnlocked(global::TutorialOutgameLevel.EndTutorial) && !stateContext.valvaTorEntity.isValvaTorPaidUser;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            O7ADInterstitialAdManager manager = stateContext.valvaTorEntity.valvaTorInterstitialAdManager.Manager;
            foreach (var e in entities)
            {
                manager.ShowInterstitialAd(e.valvaTorInterstitialAd.screen1, e.valvaTorInterstitialAd.screen2);
            }
            
        }

        private void OnInterstitialLoadSuccess()
        {
            
        }

        private void OnInterstitialLoadFail(string obj)
        {
            
        }

        private void OnInterstitialShowSuccess()
        {
            lastRequestTimeScale = UnityEngine.Time.timeScale;
        }

        private void OnInterstitialShowFail()
        {
          
        }

        private void OnInterstitialClosed()
        {
        }
    }
}
