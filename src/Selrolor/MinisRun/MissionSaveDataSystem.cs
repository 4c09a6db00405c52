/*
 * Keeps a high-water integer per mission world under "MissionData" plus each mission balancing
 * key, starting at zero. Execute reads "MissionDataSend" entities and resolves the entry for the
 * current world index. It raises the entry whenever a send is at least the running value and sets
 * the save flag; lower sends are dropped. Each send entity is flagged destroyed after it is
 * examined.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string missionSendKey = "MissionDataSend";
        public const string missionKey = "MissionData";

        public MissionSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            foreach (var item in stateContext.balancingDataEntity.missionBalancingData.Map)
            {
                stateContext.CreateIntegerData(missionKey + item.Key, 0, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == missionSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // World index 1, for example, selects "MissionData1". The index has to correspond to a
            // key seeded in Initialize.
            var dataEntity = stateContext.GetEntitiesWithName(missionKey + SettingsService.SettingsSO.WorldIndex)
                .SingleEntity();
            // The baseline is raised as sends are accepted, so a lower send after a higher one in
            // the same batch does not win.
            int currentAmount = dataEntity.integer.Amount;
            foreach (var entity in entities)
            {
                // Equal amounts pass, so a send of 3 over a stored 3 still marks the entry for
                // saving.
                if (entity.integer.Amount >= currentAmount)
                {
                    dataEntity.ReplaceInteger(entity.integer.Amount);
                    currentAmount = entity.integer.Amount;
                    dataEntity.isToSave = true;
                }

                entity.isDestroyed = true;
            }
        }
    }
}
