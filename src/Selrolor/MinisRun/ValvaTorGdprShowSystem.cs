/*
 * Opens the GDPR dialogs asked for by requests flagged ShowAdProvidersSelection or
 * ShowConsentTool. A dialog opens only when the top screen is the privacy popup, the GDPR
 * selection screen or the home screen; from any other screen the request is dropped without
 * opening anything. Every handled request is marked destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprShowSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;
        public ValvaTorGdprShowSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorGdprRequest);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isValvaTorGdprShowAdProvidersSelection || entity.isValvaTorGdprShowConsentTool;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                ScreenId screenOnTop = stateContext.activeScreenEntity.activeScreen.ScreenId;
                if (screenOnTop == ScreenId.PrivacyAndLegacyPopup ||
                    screenOnTop == ScreenId.GDPRSelectionScreen || 
                    screenOnTop == ScreenId.HomeScreen)
                {
                    // Provider selection is checked first, so a request carrying both flags opens
                    // only the provider selection screen.
                    if (entity.isValvaTorGdprShowAdProvidersSelection)
                    {
                        uiContext.OpenDialog<GDPRProvidersSelectionScreen>(true);
                    }
                    else if (entity.isValvaTorGdprShowConsentTool)
                    {
                        uiContext.OpenDialog<GDPRSelectionScreen>(true);
                    }
                }
                entity.isDestroyed = true;
            }
        }
    }
}
