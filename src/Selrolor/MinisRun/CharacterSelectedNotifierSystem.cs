/*
 * Reacts to CharacterSelected entities in the state context. For each one it queues a saved-data
 * entity carrying the character id, asks the HUD, when there is one, to refresh its selected
 * character and character list, and records the SelectCharacter tutorial step, then destroys the
 * selection entity. CharacterFirstSelectedSaveDataSystem picks up the queued entity by its send
 * key and stores the id for saving.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Turns a character selection into a save request, a HUD refresh and a tutorial step.
    /// </summary>
    public class CharacterSelectedNotifierSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public CharacterSelectedNotifierSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.CharacterSelected);
        }

        /// <summary>
        /// No check beyond the trigger is needed: each selection entity is destroyed after
        /// handling, so it is processed once.
        /// </summary>
        protected override bool Filter(StateEntity entity) => true;

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                SetCharacter(e);
                e.isDestroyed = true;
            }
        }

        private void SetCharacter(StateEntity entity)
        {
            var saveEntity = stateContext.CreateEntity();
            saveEntity.isSavedData = true;
            // The first-slot send key is used for every selection, so this system only ever
            // updates the first selected character.
            saveEntity.AddName(CharacterFirstSelectedSaveDataSystem.selectSendKey);
            saveEntity.AddInteger(entity.characterSelected.CharId);

            var hud = uiContext.uIEntity;
            // Without a HUD on the UI entity no refresh request is made, but the save and the
            // tutorial step still go ahead.
            if (hud != null && hud.hasHUD && hud.hUD != null)
            {
                var uie = uiContext.CreateEntity();
                // The request carries the HUD as its setup, and both flags are set so the selected
                // character and the list refresh together.
                uie.AddSetup(uiContext.uIEntity.hUD.hud);
                uie.isUICharSelectedRequest = true;
                uie.isUICharListRequest = true;
            }

            // Created on every selection, whether or not a HUD was found.
            stateContext.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.SelectCharacter);
        }
    }
}
