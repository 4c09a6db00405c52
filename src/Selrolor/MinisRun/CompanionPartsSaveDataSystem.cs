/*
 * Keeps one stored parts count per companion. Initialize creates an integer at 0 for each key in
 * the companion balancing map, named partsKey followed by that key, so the balancing data must be
 * loaded before Initialize runs. Each saved-data request named partsSendKey carries a label that
 * names the stored entity to update. Its amount replaces the stored value, and the request is
 * flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompanionPartsSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        
        public const string partsSendKey = "CompPartsDataSend";
        public const string partsKey = "CompPartsData";

        public CompanionPartsSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            foreach (var cc in stateContext.balancingDataEntity.companionsStaticBalancingData.Map)
            {
                stateContext.CreateIntegerData(partsKey + cc.Key, 0, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            // A label is required because Execute finds the target by label. For companion key 3
            // the label would be CompPartsData3.
            return entity.isSavedData && entity.hasLabel && entity.name.Name == partsSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // The request's name only routes it to this system; its label chooses which
                // companion's count changes.
                var targetEntity = stateContext.GetEntitiesWithName(e.label.Label).SingleEntity();
                targetEntity.ReplaceInteger(e.integer.Amount);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
