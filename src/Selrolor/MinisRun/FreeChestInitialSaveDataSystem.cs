/*
 * Persists a bool flag for the initial free chest. Initialize creates the
 * FREE_CHEST_INITIAL_SAVE_KEY entry. Each SavedData entity named FREE_CHEST_INITIAL_SAVE_SEND_KEY
 * copies its boolean onto that entry, marks it isToSave and is destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class FreeChestInitialSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public const string FREE_CHEST_INITIAL_SAVE_KEY = "FreeChestInitialData";
        public const string FREE_CHEST_INITIAL_SAVE_SEND_KEY = "FreeChestInitialDataSend";

        private readonly StateContext stateContext;

        public FreeChestInitialSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            this.stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(FREE_CHEST_INITIAL_SAVE_KEY, synchronizeInDashboard: true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(new TriggerOnEvent<StateEntity>[]
            {
                StateMatcher.SavedData.Added()
            });
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == FREE_CHEST_INITIAL_SAVE_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                // The entry is fetched per request; it is the same single entity each time.
                StateEntity freeChestInitialEntity =
                    stateContext.GetEntitiesWithName(FREE_CHEST_INITIAL_SAVE_KEY).SingleEntity();
                // Plain copy with no check. Sending false clears the flag just as sending true
                // sets it, and the last request in a batch decides the stored value.
                freeChestInitialEntity.ReplaceBoolean(entity.boolean.Value);
                freeChestInitialEntity.isToSave = true;

                entity.isDestroyed = true;
            }
        }
    }
}
