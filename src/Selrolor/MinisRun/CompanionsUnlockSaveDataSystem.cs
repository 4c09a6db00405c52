/*
 * Keeps one stored unlock flag per companion. Initialize creates each flag as false, one for each
 * key of the companion balancing map, named unlockKey followed by that key. A saved-data request
 * named unlockSendKey and labeled with such a name, for example CompUnlockData4, has its boolean
 * copied into that stored entity. The entity is marked to be saved, and the request is then
 * flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompanionsUnlockSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string unlockSendKey = "CompUnlockDataSend";
        public const string unlockKey = "CompUnlockData";
        
        public CompanionsUnlockSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // Balancing data must already be present when Initialize runs, because the map decides
            // which flags exist.
            foreach (var cc in stateContext.balancingDataEntity.companionsStaticBalancingData.Map)
            {
                stateContext.CreateBoolData(unlockKey + cc.Key, false, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.hasLabel && entity.name.Name == unlockSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // The label, not the name, picks which companion's flag changes.
                var targetEntity = stateContext.GetEntitiesWithName(e.label.Label).SingleEntity();
                targetEntity.ReplaceBoolean(e.boolean.Value);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
