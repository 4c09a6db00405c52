/*
 * Stores the day of the last chest purchase. Initialize creates the stored date at
 * DateTime.MinValue. Each saved-data request named selectSendKey, queued by
 * ChestPurchaseSaveDataSystem, has its date copied into the stored entity, which is marked to be
 * saved. The request is then flagged destroyed, so it is applied only once.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChestPurchaseDaySaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;

        public const string selectSendKey = "ChestPurchaseDayDataSendKey";
        public const string selectKey = "ChestPurchaseDayData";

        public ChestPurchaseDaySaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // DateTime.MinValue is the value held until a purchase day is saved.
            stateContext.CreateDateTimeData(selectKey, DateTime.MinValue, false);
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
                // The stored entity is fetched for each request, so with several requests in one
                // batch the last date wins.
                var targetEntity = stateContext.GetEntitiesWithName(selectKey).SingleEntity();
                targetEntity.ReplaceDateTime(e.dateTime.Value);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
