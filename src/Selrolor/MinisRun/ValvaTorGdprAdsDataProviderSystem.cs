/*
 * Feeds the GDPR ad-provider list to UI listeners. When a UI entity gains
 * ValvaTorGdprAdProviderSelectionListener, the provider list stored on the SDK state entity is
 * handed to that listener's SetData. If no list is stored yet, it is first fetched from the GDPR
 * manager in Settings mode and parsed from JSON. The UI entity is not marked destroyed here.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprAdsDataProviderSystem : ReactiveSystem<UIEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        private VALVATOR.VALVATORGdprManager manager;

        public ValvaTorGdprAdsDataProviderSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            manager = stateContext.valvaTorEntity.valvaTorGdprManager.manager;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.ValvaTorGdprAdProviderSelectionListener);
        }

        protected override bool Filter(UIEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.valvaTorEntity;
                if (stateEntity == null) return;

                // The fetch happens only while no list is stored; later listeners reuse the stored
                // list until something replaces it.
                if (!stateEntity.hasValvaTorGdprAdProviders)
                {
                    FetchAdProviders();
                }

                // If the fetch returned nothing the component is still missing, so this listener
                // is skipped.
                if (!stateEntity.hasValvaTorGdprAdProviders) continue;
                var stateEntityAdProviders = stateEntity.valvaTorGdprAdProviders.providers;
                entity.valvaTorGdprAdProviderSelectionListener.listener.SetData(stateEntityAdProviders);
            }
        }

        private void FetchAdProviders()
        {
            StateEntity stateEntity = stateContext.valvaTorEntity;

            string json = manager.GetGdprConsentProviders((int)GdprAdProviderMode.Settings);
            // A null or empty reply leaves the component absent rather than storing an empty list.
            if (string.IsNullOrEmpty(json)) return;
            var adProviders = JsonHelper.FromJson<AdProvider>(json);
            stateEntity.ReplaceValvaTorGdprAdProviders(adProviders);
        }
    }
}
