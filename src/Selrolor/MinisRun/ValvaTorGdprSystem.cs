/*
 * Carries out GDPR ad-provider actions sent as GDPR request entities: fetching the provider list
 * from the GDPR manager, setting consent on all providers or on one, and submitting the list back.
 * The list lives in the ValvaTorGdprAdProviders component on the SDK state entity. The toggle
 * helpers change the AdProvider objects in that list in place, and submit serializes that same
 * list. After a submit it emits a Done request that ValvaTorGdprShowDoneSystem picks up.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public readonly StateContext stateContext;
        public VALVATORGdprManager gdprManager;

        public ValvaTorGdprSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            gdprManager = stateContext.valvaTorEntity.valvaTorGdprManager.manager;
        }
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprRequest);
        }

        protected override bool Filter(StateEntity entity)
        {
            // Toggle and submit entities pass even without the SDK entity; their helpers then check
            // valvaTorEntity themselves.
            return entity.isValvaTorGdprAdProvidersSelectAll
                || entity.isValvaTorGdprAdProvidersUnSelectAll
                || entity.isValvaTorGdprAdProvidersSubmitSelection
                || entity.hasValvaTorGdprEnableAdProvider
                || (entity.hasValvaTorGdprAdProvidersFetch && stateContext.valvaTorEntity != null);
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                // The checks are independent ifs, so one entity carrying several flags runs each
                // action in this order: fetch, select all, unselect all, submit, single toggle.
                if (entity.hasValvaTorGdprAdProvidersFetch)
                {
                    FetchAdProviders(entity.valvaTorGdprAdProvidersFetch.mode);
                }
                if (entity.isValvaTorGdprAdProvidersSelectAll)
                {
                    SelectAllProviders(true);
                }

                if (entity.isValvaTorGdprAdProvidersUnSelectAll)
                {
                    SelectAllProviders(false);
                }

                if (entity.isValvaTorGdprAdProvidersSubmitSelection)
                {
                    // The Done request is created even when SubmitAdProviders logged an error and
                    // returned without submitting.
                    SubmitAdProviders();
                    StateEntity createEntity = stateContext.CreateEntity();
                    createEntity.isValvaTorGdprDone = true;
                    createEntity.isValvaTorGdprRequest = true;
                }

                if (entity.hasValvaTorGdprEnableAdProvider)
                {
                    EnableAdProvider(entity.valvaTorGdprEnableAdProvider.providerId,
                      entity.valvaTorGdprEnableAdProvider.isEnabled);
                }

                entity.isDestroyed = true;
            }
        }

        private void EnableAdProvider(string providerId, bool isEnabled)
        {
            // All three helpers share this guard: without the SDK entity or a fetched list, the
            // action is logged and skipped.
            if (stateContext.valvaTorEntity == null || !stateContext.valvaTorEntity.hasValvaTorGdprAdProviders)
            {
                Debug.LogError("SDK didnot fetch Providers yet");
                return;
            }

            ValvaTorGdprAdProvidersComponent currentEntityAdProviders =
              stateContext.valvaTorEntity.valvaTorGdprAdProviders;

            // Find returns the first provider whose id matches; an unknown id leaves the list
            // unchanged.
            AdProvider provider = currentEntityAdProviders.providers.Find(x => x.id == providerId);

            if (provider == null) return;

            // The provider object is changed in place, so the stored component keeps the change
            // without a Replace call, and no component-replaced event fires.
            provider.IsConsentProvided = isEnabled;
        }

        private void SelectAllProviders(bool isSelected)
        {
            if (stateContext.valvaTorEntity == null || !stateContext.valvaTorEntity.hasValvaTorGdprAdProviders)
            {
                Debug.LogError("SDK didnot fetch Providers yet");
                return;
            }

            ValvaTorGdprAdProvidersComponent currentEntityAdProviders =
              stateContext.valvaTorEntity.valvaTorGdprAdProviders;

            foreach (AdProvider provider in currentEntityAdProviders.providers)
            {
                provider.IsConsentProvided = isSelected;
            }
        }

        private void SubmitAdProviders()
        {
            if (stateContext.valvaTorEntity == null || !stateContext.valvaTorEntity.hasValvaTorGdprAdProviders)
            {
                Debug.LogError("SDK didnot fetch Providers yet");
                return;
            }

            ValvaTorGdprAdProvidersComponent currentEntityAdProviders =
              stateContext.valvaTorEntity.valvaTorGdprAdProviders;

            string json = JsonHelper.ToJson(currentEntityAdProviders.providers);
            json = JsonHelper.UnWrapArray(json);
            gdprManager.SetGdprConsentProviders(json);
        }

        /// <summary>
        /// The mode arrives as the int stored by the requester, for example
        /// (int)GdprAdProviderMode.Init from the show decider.
        /// </summary>
        private void FetchAdProviders(int mode)
        {
            StateEntity stateEntity = stateContext.valvaTorEntity;

            string json = gdprManager.GetGdprConsentProviders(mode);
            // An empty reply keeps any list stored earlier instead of clearing it; a non-empty
            // reply replaces the whole list.
            if (string.IsNullOrEmpty(json)) return;
            var adProviders = JsonHelper.FromJson<AdProvider>(json);
            stateEntity.ReplaceValvaTorGdprAdProviders(adProviders);
        }
    }
}
