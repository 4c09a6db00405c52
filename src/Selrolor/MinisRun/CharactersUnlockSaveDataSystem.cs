using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Saves whether each character is unlocked, with one stored flag per character key.
    /// </summary>
    public class CharactersUnlockSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string unlockSendKey = "CharUnlockDataSend";
        public const string unlockKey = "CharUnlockData";

        public CharactersUnlockSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            foreach (var cc in stateContext.balancingDataEntity.characterStaticBalancingData.Map)
            {
                // Each flag starts locked; a character unlocked by default is read from the
                // balancing data, not from this flag.
                stateContext.CreateBoolData(unlockKey + cc.Key, false, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            // The label names the stored flag to update; send entities without one are ignored.
            return entity.isSavedData && entity.hasLabel && entity.name.Name == unlockSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                var targetEntity = stateContext.GetEntitiesWithName(e.label.Label).SingleEntity();
                targetEntity.ReplaceBoolean(e.boolean.Value);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
