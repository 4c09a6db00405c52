using System.Text;
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using VALVATOR.O7ADSDK;

namespace Selrolor.MinisRun
{
    public class ValvaTorManagerInitializeSystem : IInitializeSystem, ITearDownSystem
    {
        private readonly StateContext stateContext;

        public ValvaTorManagerInitializeSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            bool valvaTorEnabled = VALVATORSettings.GetSettings().ValvaTorEnabled;

            if (stateContext.valvaTorEntity == null && valvaTorEnabled)
            {
                var entity = stateContext.CreateEntity();
                entity.isValvaTor = true;

                entity.AddValvaTorData(false, null);

                entity.AddValvaTorManager(new VALVATORManager());

                entity.AddValvaTorBannerAdManager(new O7ADBannerAdManager());
                entity.AddValvaTorInterstitialAdManager(new O7ADInterstitialAdManager());
                entity.AddValvaTorRewardedAdManager(new O7ADRewardAdManager());
                entity.AddValvaTorCrossPromoManager(new VALVATORCrossPromoManager());
                entity.AddValvaTorVideoGalleryManager(new O7ADVideoGalleryAdManager());
                entity.AddValvaTorEventManager(new VALVATOREventManager());
                entity.AddValvaTorDataManager(new VALVATORDataManager());
                entity.AddValvaTorPurchaseManager(new VALVATORPurchaseManager());
                entity.AddValvaTorIapuPacks(new List<IapPacks>());
                entity.AddValvaTorIapItemPriceData(new Dictionary<string, string>());

#if UNITY_IOS
                entity.AddValvaTorUtilityManager(new VALVATORUtilityManager());
#endif

                entity.AddValvaTorAgeGateManager(new VALVATORGateManager());
                entity.AddValvaTorUserStateManager(new VALVATORRestoreManager());
                entity.AddValvaTorGdprManager(new VALVATORGdprManager());
                entity.AddValvaTorLogger(new StringBuilder());
                entity.AddValvaTorPushNotificationManager(new VALVATORPushNotificationManager());
                CheckGridState(stateContext.valvaTorEntity);
            }
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null) return;

            stateContext.valvaTorEntity.valvaTorManager.Manager.OnGridIsDownloaded -= OnGridIsDownloaded;
            stateContext.valvaTorEntity.valvaTorManager.Manager.OnReadyToLoadGame -= OnReadyToLoadGame;
        }

        private void CheckGridState(StateEntity entity)
        {
            entity.isValvaTorGridDownloaded = entity.valvaTorManager.Manager.IsGridDownloaded;
            entity.isValvaTorReadyToLoadGame = entity.valvaTorManager.Manager.IsReadyToLoadGame;

            entity.valvaTorManager.Manager.OnGridIsDownloaded += OnGridIsDownloaded;
            entity.valvaTorManager.Manager.OnReadyToLoadGame += OnReadyToLoadGame;

            if (entity.isValvaTorReadyToLoadGame)
            {
                entity.ReplaceUDIDHash(entity.valvaTorDataManager.Manager.GetUDIDHash());
            }

            if (entity.isValvaTorGridDownloaded)
            {
                string privacyURL = entity.valvaTorDataManager.Manager.GetPrivacyURL(false);
                entity.AddValvaTorPrivacyURL(privacyURL);
            }
        }

        private void OnGridIsDownloaded(bool isGridDownloaded)
        {
            stateContext.valvaTorEntity.isValvaTorGridDownloaded = isGridDownloaded;
            if (isGridDownloaded)
            {
                string privacyURL = stateContext.valvaTorEntity.valvaTorDataManager.Manager.GetPrivacyURL(false);
                stateContext.valvaTorEntity.AddValvaTorPrivacyURL(privacyURL);
            }
        }

        private void OnReadyToLoadGame()
        {
            stateContext.valvaTorEntity.isValvaTorReadyToLoadGame = stateContext.valvaTorEntity.valvaTorManager.Manager.IsReadyToLoadGame;
            stateContext.valvaTorEntity.ReplaceUDIDHash(stateContext.valvaTorEntity.valvaTorDataManager.Manager.GetUDIDHash());
        }
    }
}
