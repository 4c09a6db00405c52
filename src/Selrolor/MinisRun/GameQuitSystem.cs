/*
 * Handles quit-game requests posted as state entities. A confirm request quits the application, a
 * show request opens the QuitPopup dialog through the UI context, and a hide request closes that
 * dialog. Every collected entity is destroyed after its flags are handled, so each request acts
 * once.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class GameQuitSystem : ReactiveSystem<StateEntity>
    {
        private readonly UIContext uiContext;

        public GameQuitSystem(Contexts contexts) : base(contexts.state)
        {
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // All three flags are gathered by one collector. Each is collected on Added, so one
            // entity can arrive carrying more than one flag.
            return context.CreateCollector(StateMatcher.QuitGamePopupShow.Added(),
                StateMatcher.QuitGameConfirm.Added(),
                StateMatcher.QuitGamePopupHide.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The checks are independent ifs, so an entity with several flags runs each action
                // in this order: quit, then show, then hide.
                if (entity.isQuitGameConfirm)
                {
                    Application.Quit();
                }

                if (entity.isQuitGamePopupShow)
                {
                    uiContext.OpenDialog<QuitPopup>(true);
                }

                if (entity.isQuitGamePopupHide)
                {
                    uiContext.CloseDialog(uiContext.GetDialog<QuitPopup>());
                }

                entity.isDestroyed = true;
            }
        }
    }
}
