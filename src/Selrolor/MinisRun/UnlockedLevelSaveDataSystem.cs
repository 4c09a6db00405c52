/*
 * Keeps the "UnlockedLevel" integer, which starts at zero. Every "UnlockedLevelSend" entity
 * overwrites it, sets the save flag and is flagged destroyed. Because the value is replaced rather
 * than maximised, a lower amount sent later leaves the lower level stored.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class UnlockedLevelSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string unlockedLevelSendKey = "UnlockedLevelSend";
        public const string unlockedLevelKey = "UnlockedLevel";

        public UnlockedLevelSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(unlockedLevelKey, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == unlockedLevelSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Looked up once per batch. It is the entry Initialize creates.
            var dataEntity = stateContext.GetEntitiesWithName(unlockedLevelKey).SingleEntity();
            foreach (var entity in entities)
            {
                // With sends of 4 then 2 in one batch, the stored value ends at 2.
                dataEntity.ReplaceInteger(entity.integer.Amount);
                dataEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
