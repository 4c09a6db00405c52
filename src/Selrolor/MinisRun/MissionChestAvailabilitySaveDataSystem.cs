/*
 * Stores one chest flag per mission. Initialize creates a false boolean named "ChestData" plus
 * each mission balancing key. Each "ChestDataSend" entity carries the full name of the entry to
 * change in its label and the new value in its boolean. Execute copies that value over, marks the
 * entry for saving and flags the send destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionChestAvailabilitySaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string missionChestSendKey = "ChestDataSend";
        public const string missionChestKey = "ChestData";
    
        public MissionChestAvailabilitySaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }
    
        public void Initialize()
        {
            foreach (var item in stateContext.balancingDataEntity.missionBalancingData.Map)
            {
                stateContext.CreateBoolData(missionChestKey + item.Key, false, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            // A label is required because Execute uses it as the target name. A send without a
            // label is ignored by this system.
            return entity.isSavedData && entity.name.Name == missionChestSendKey && entity.hasLabel;
        }
        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The label is the whole entity name, such as "ChestData" followed by a mission
                // key, not just the key.
                var levelEntity = stateContext.GetEntitiesWithName(entity.label.Label).SingleEntity();
                levelEntity.ReplaceBoolean(entity.boolean.Value);
                levelEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
