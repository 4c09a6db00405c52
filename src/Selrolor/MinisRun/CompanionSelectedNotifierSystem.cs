/*
 * Reacts to CompanionSelected entities. For each one it queues a save request with the companion
 * id for CompanionSelectedSaveDataSystem. When a HUD exists, it asks the HUD to refresh the
 * selected companion and the companion list. It also records the SelectCompanion tutorial level as
 * passed. The selection entity is then flagged destroyed, so each selection is handled once.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompanionSelectedNotifierSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public CompanionSelectedNotifierSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.CompanionSelected);
        }

        protected override bool Filter(StateEntity entity) => true;

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                SetCompanion(e);
                e.isDestroyed = true;
            }
        }

        private void SetCompanion(StateEntity entity)
        {
            var saveEntity = stateContext.CreateEntity();
            saveEntity.isSavedData = true;
            saveEntity.AddName(CompanionSelectedSaveDataSystem.selectSendKey);
            saveEntity.AddInteger(entity.companionSelected.CompId);

            var hud = uiContext.uIEntity;
            // Without a HUD entity, only the UI request is skipped, and saving and the tutorial
            // step still happen.
            if (hud != null && hud.hasHUD && hud.hUD != null)
            {
                var uie = uiContext.CreateEntity();
                // Both UI flags ride on one request entity that carries the HUD's setup.
                uie.AddSetup(uiContext.uIEntity.hUD.hud);
                uie.isUICompSelectedRequest = true;
                uie.isUICompanionListRequest = true;
            }

            stateContext.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.SelectCompanion);
        }
    }
}
