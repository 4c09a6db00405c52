/*
 * Finishes the GDPR flow when a GDPR request flagged Done arrives, as ValvaTorGdprSystem creates
 * after a submit. During intro time it requests the user-state screen. Otherwise it closes the
 * dialog on top and opens the settings screen, unless the session forces GDPR. The request entity
 * is then marked destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprShowDoneSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public ValvaTorGdprShowDoneSystem(Contexts contexts) : base(contexts.state)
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
            return entity.isValvaTorGdprDone;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                if (entity.isValvaTorGdprDone)
                {
                    if (GameIntroHelper.IsIntroTime())
                    {
                        ShowUserState();
                    }
                    else
                    {
                        // activeScreen is read from the state context at this moment, so the
                        // dialog closed is whichever screen is on top now.
                        ScreenId screenOnTop = stateContext.activeScreen.ScreenId;
                        uiContext.CloseDialog(screenOnTop);
                        if (!stateContext.sessionEntity.isValvaTorForceGdpr)
                        {
                            uiContext.OpenDialog<SettingsScreen>(true);
                        }
                    }
                }

                entity.isDestroyed = true;
            }
        }

        private void ShowUserState()
        {
            stateContext.CreateEntity().isUserStateShow = true;
        }
    }
}
