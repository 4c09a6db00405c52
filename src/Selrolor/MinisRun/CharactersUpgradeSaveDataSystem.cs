/*
 * Stores one saved integer per character holding that character's upgrade level. Initialize
 * creates a value for every key in the character balancing map, each starting at level 1. Later,
 * saved-data entities named upgradeSendKey act as write requests. The label picks the target value
 * by name, the request's integer replaces that value, and the target is flagged for saving. The
 * request entity is then destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Saves each character's upgrade level, with one stored value per character key.
    /// </summary>
    public class CharactersUpgradeSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;

        public const string upgradeSendKey = "CharUpgradeDataSend";
        /// <summary>
        /// The character key is appended to this prefix, so a key of 2 gives CharUpgradeData2.
        /// </summary>
        public const string upgradeKey = "CharUpgradeData";

        public CharactersUpgradeSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            foreach (var cc in stateContext.balancingDataEntity.characterStaticBalancingData.Map)
            {
                // Levels start at 1, not 0.
                stateContext.CreateIntegerData(upgradeKey + cc.Key, 1, true);
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.hasLabel && entity.name.Name == upgradeSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // Looks up the target by the label used as a name; it has to be one of the values
                // from Initialize.
                var targetEntity = stateContext.GetEntitiesWithName(e.label.Label).SingleEntity();
                targetEntity.ReplaceInteger(e.integer.Amount);
                targetEntity.isToSave = true;

                // The request entity is destroyed once applied.
                e.isDestroyed = true;
            }
        }
    }
}
