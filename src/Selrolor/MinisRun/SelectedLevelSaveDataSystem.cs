/*
 * Keeps the "SelectedLevel" integer, which starts at zero. Each "SelectedLevelSend" entity
 * overwrites it, sets the save flag and is flagged destroyed. Since the value is replaced, not
 * maximised, the last send in a batch is the level left selected.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    internal class SelectedLevelSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string selectedLevelSendKey = "SelectedLevelSend";
        public const string selectedLevelKey = "SelectedLevel";

        public SelectedLevelSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(selectedLevelKey, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == selectedLevelSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Resolved once before the loop. It is the entry created in Initialize.
            var dataEntity = stateContext.GetEntitiesWithName(selectedLevelKey).SingleEntity();
            foreach (var entity in entities)
            {
                // The value is replaced as given, so a lower level can overwrite a higher one.
                dataEntity.ReplaceInteger(entity.integer.Amount);
                dataEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
