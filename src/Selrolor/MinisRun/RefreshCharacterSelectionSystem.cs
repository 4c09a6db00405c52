/*
 * Refreshes the character selection screen after an upgrade. When an UpgradeCharacter component is
 * added to a state entity while CharSelectScreen is current, a UI entity is created carrying Setup
 * for that screen and a single-character request for the upgraded id. CharSingleDataProviderSystem
 * then answers that request.
 */
using System.Collections.Generic;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshCharacterSelectionSystem : ReactiveSystem<StateEntity> {

        private readonly UIContext uiContext;

        public RefreshCharacterSelectionSystem(Contexts contexts) : base(contexts.state) {
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.UpgradeCharacter.Added());
        }

        protected override bool Filter(StateEntity entity) {

            return entity.hasUpgradeCharacter;
        }

        protected override void Execute(List<StateEntity> entities) {
            foreach (StateEntity entity in entities) {
                BaseDialog currentScreen = uiContext.FindCurrentScreen();
                if (currentScreen == null || !(currentScreen is CharSelectScreen)) {
                    // Returning ends the whole batch, so the remaining upgrades in this run are
                    // also skipped when another screen is current.
                    return;
                }
                var setupEntity = uiContext.CreateEntity();
                setupEntity.AddSetup(currentScreen);

                setupEntity.AddUICharSingleRequest(entity.upgradeCharacter.CharacterId);
            }
        }
    }
}
