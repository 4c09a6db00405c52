/*
 * Keeps one saved integer per character holding how many parts that character has. Initialize
 * creates these values for every key in the character balancing map, each starting at 0. After
 * that, the system reacts to saved-data request entities named partsSendKey. Each request's label
 * names the value to change, and its integer is copied onto that value. Initialize has to run
 * before any request arrives, because Execute finds its target only by that name.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Saves the number of parts held for each character, with one stored entity per character
    /// key.
    /// </summary>
    public class CharactersPartsSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;

        public const string partsSendKey = "CharPartsDataSend";
        /// <summary>
        /// Prefix of each stored value's name. For a character key of 3 the name is CharPartsData3.
        /// </summary>
        public const string partsKey = "CharPartsData";

        public CharactersPartsSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            foreach (var cc in stateContext.balancingDataEntity.characterStaticBalancingData.Map)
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
            // Other saved data is ignored. Only entities named partsSendKey and carrying a label
            // are handled.
            return entity.isSavedData && entity.hasLabel && entity.name.Name == partsSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // The label must name one of the entities Initialize created, for example
                // CharPartsData3.
                var targetEntity = stateContext.GetEntitiesWithName(e.label.Label).SingleEntity();
                targetEntity.ReplaceInteger(e.integer.Amount);
                // The new amount is set first, so the value marked for saving is already the new
                // one.
                targetEntity.isToSave = true;

                // The request is consumed, so it is not handled a second time.
                e.isDestroyed = true;
            }
        }
    }
}
