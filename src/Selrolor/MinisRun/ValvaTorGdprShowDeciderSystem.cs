/*
 * Chooses which GDPR screen, if any, follows a GDPR request marked ShowDecider. A request also
 * flagged ShowFromSetting leads to a Settings-mode provider fetch and the provider selection
 * screen. Otherwise the manager's MustShowGdprConsent result is stored on the SDK entity and
 * chooses between showing the user state and fetching Init-mode providers before opening the
 * consent tool. Each follow-up is a new GDPR request entity that other systems sharing the trigger
 * act on, so this system only routes.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprShowDeciderSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;
        public VALVATORGdprManager gdprManager;

        public ValvaTorGdprShowDeciderSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        public void Initialize()
        {
            StateEntity stateEntity = stateContext.valvaTorEntity;
            if (stateEntity == null) return;
            gdprManager = stateEntity.valvaTorGdprManager.manager;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprRequest);
        }

        protected override bool Filter(StateEntity entity)
        {
            // Many GDPR systems share the ValvaTorGdprRequest trigger; this one only takes
            // entities also marked ShowDecider.
            return entity.isValvaTorGdprShowDecider && stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                if (entity.isValvaTorGdprShowDecider)
                {
                    // A request with ShowFromSetting set stores FromSettings as the tool type and
                    // never calls MustShowGdprConsent.
                    if (entity.isValvaTorGdprShowFromSetting)
                    {
                        FetchAdProviders(GdprAdProviderMode.Settings);
                        stateContext.valvaTorEntity.ReplaceValvaTorGdprShowConsentToolType(
                          GDPRShowState.FromSettings);
                        ShowGdprProviders();
                    }
                    else
                    {
                        // The manager's integer result is cast straight to GDPRShowState; a value
                        // matching none of the three cases is still stored but creates no
                        // follow-up entity.
                        var showState = (GDPRShowState)gdprManager.MustShowGdprConsent();
                        stateContext.valvaTorEntity.ReplaceValvaTorGdprShowConsentToolType(showState);
                        switch (showState)
                        {
                            case GDPRShowState.DontShow:
                                ShowUserState();
                                break;
                            case GDPRShowState.FirstShow:
                            case GDPRShowState.NotFirstShow:
                                // The fetch is its own GDPR request carrying the mode;
                                // ValvaTorGdprSystem reads it and stores the provider list on the
                                // SDK entity.
                                FetchAdProviders(GdprAdProviderMode.Init);
                                ShowGdprConsentTool();
                                break;
                        }
                    }
                }

                entity.isDestroyed = true;
            }
        }

        private void ShowGdprConsentTool()
        {
            StateEntity entity = stateContext.CreateEntity();
            entity.isValvaTorGdprRequest = true;
            entity.isValvaTorGdprShowConsentTool = true;
        }

        private void ShowGdprProviders()
        {
            StateEntity entity = stateContext.CreateEntity();
            entity.isValvaTorGdprRequest = true;
            entity.isValvaTorGdprShowAdProvidersSelection = true;
        }

        private void ShowUserState()
        {
            stateContext.CreateEntity().isUserStateShow = true;
        }

        /// <summary>
        /// The mode is stored as an int in AdProvidersFetch; the request passes
        /// ValvaTorGdprSystem's filter only while the SDK entity exists.
        /// </summary>
        private void FetchAdProviders(GdprAdProviderMode mode)
        {
            StateEntity entity = stateContext.CreateEntity();
            entity.isValvaTorGdprRequest = true;
            entity.AddValvaTorGdprAdProvidersFetch((int)mode);
        }
    }
}
