/*
 * Refreshes the companion selection screen after an upgrade: for each UpgradeCompanion added while
 * CompSelectScreen is current, a UI entity is created with Setup for that screen and a
 * single-companion request for the upgraded id, for CompSingleDataProviderSystem to answer.
 */
using System.Collections.Generic;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshCompanionSelectionSystem : ReactiveSystem<StateEntity> {

        private readonly UIContext uiContext;

        public RefreshCompanionSelectionSystem(Contexts contexts) : base(contexts.state) {
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.UpgradeCompanion.Added());
        }

        protected override bool Filter(StateEntity entity) {
            return entity.hasUpgradeCompanion;
        }

        protected override void Execute(List<StateEntity> entities) {
            foreach (StateEntity entity in entities) {
                BaseDialog currentScreen = uiContext.FindCurrentScreen();
                if (currentScreen == null || !(currentScreen is CompSelectScreen)) {
                    return;
                }
                var setupEntity = uiContext.CreateEntity();
                // Adding Setup triggers the provider's collector, and that provider's Filter, run
                // later in its own Execute, finds the request added on the next line.
                setupEntity.AddSetup(currentScreen);

                setupEntity.AddUICompSingleRequest(entity.upgradeCompanion.CompanionId);
            }

        }
    }
}
