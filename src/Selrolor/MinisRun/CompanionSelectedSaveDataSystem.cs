/*
 * Stores the selected companion id. Initialize creates the stored integer at -1. Each saved-data
 * request named selectSendKey, as queued by CompanionSelectedNotifierSystem, has its amount copied
 * into the stored entity, which is marked to be saved. The request is then flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompanionSelectedSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string selectSendKey = "CompSelectDataSend";
        public const string selectKey = "CompSelectData";

        public CompanionSelectedSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // -1 is the value held until a selection is saved, and saved ids come from CompId.
            stateContext.CreateIntegerData(selectKey, -1, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == selectSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // The stored entity is looked up inside the loop, so the last request in a batch
                // sets the saved id.
                var targetEntity = stateContext.GetEntitiesWithName(selectKey).SingleEntity();
                targetEntity.ReplaceInteger(e.integer.Amount);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
