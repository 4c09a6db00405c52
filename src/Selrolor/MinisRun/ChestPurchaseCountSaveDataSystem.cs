/*
 * Stores the chest purchase count. Initialize creates the stored integer at 0. After that, each
 * entity flagged as saved data and named with chestCountSendKey has its amount copied into the
 * stored entity, which is then marked to be saved. ChestPurchaseSaveDataSystem queues these
 * requests, and each request is flagged destroyed once it has been applied.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChestPurchaseCountSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;

        public const string chestCountSendKey = "ChestPurchaseCountDataSendKey";
        public const string chestCountKey = "ChestPurchaseCountData";

        public ChestPurchaseCountSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(chestCountKey, 0, false);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        /// <summary>
        /// Rechecks the flag because a collected entity can lose it before Execute runs.
        /// </summary>
        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == chestCountSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // The stored entity is looked up once per batch, so when two requests arrive together
            // the last one's amount is kept.
            var targetEntity =
                stateContext.GetEntitiesWithName(chestCountKey).SingleEntity();
            
            foreach (var e in entities)
            {
                targetEntity.ReplaceInteger(e.integer.Amount);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
