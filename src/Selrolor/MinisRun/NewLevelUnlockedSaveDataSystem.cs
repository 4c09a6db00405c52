/*
 * Holds a boolean "NewLevelUnlocked" that starts false and is created with false as the third
 * argument. Each "NewLevelUnlockedSend" entity overwrites it with its boolean and is flagged
 * destroyed, so the last send in a batch decides the value.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class NewLevelUnlockedSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string newLevelUnlockedSendKey = "NewLevelUnlockedSend";
        public const string newLevelUnlockedKey = "NewLevelUnlocked";

        public NewLevelUnlockedSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(newLevelUnlockedKey, false, false);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == newLevelUnlockedSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Resolved once per batch. The entry comes from Initialize.
            var boolEntity = stateContext.GetEntitiesWithName(newLevelUnlockedKey).SingleEntity();
            foreach (var entity in entities)
            {
                // Only the value changes here; no isToSave flag is set on the stored entry.
                boolEntity.ReplaceBoolean(entity.boolean.Value);
                entity.isDestroyed = true;
            }
        }
    }
}
