/*
 * Turns each validated chest transaction into save requests for the two chest purchase systems.
 * Execute handles entities that gain TransactionValidated and carry BoughtChest. For each one it
 * may queue a count request and then a day request, each as a new saved-data entity named with the
 * other system's send key. ChestPurchaseCountSaveDataSystem and ChestPurchaseDaySaveDataSystem
 * later copy these values into their stored entities.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChestPurchaseSaveDataSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public ChestPurchaseSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.TransactionValidated.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasBoughtChest;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                // Only chests paid with a soft currency amount above 0 raise the count, while the
                // day step runs for every chest that passes Filter.
                if (e.hasSoftCurrnecyPrice && e.softCurrnecyPrice.Amount > 0)
                {
                    SaveChestCount();
                }

                SaveChestBoughtDay();
            }
        }

        private void SaveChestCount()
        {
            var prevCount = stateContext.GetEntitiesWithName(
                ChestPurchaseCountSaveDataSystem.chestCountKey).SingleEntity();
            
            var saveEntiy = stateContext.CreateEntity();
            saveEntiy.isSavedData = true;
            saveEntiy.AddName(ChestPurchaseCountSaveDataSystem.chestCountSendKey);
            // When a purchase on a new day is possible, the count restarts at 1. Otherwise it
            // grows from the stored value, for example a stored 2 becomes 3.
            int valueToSave = ChestPurchaseHelper.IsChestPurchaseNextDayPossible()
                ? 1
                : prevCount.integer.Amount + 1;
            
            saveEntiy.AddInteger(valueToSave);
        }

        private void SaveChestBoughtDay()
        {
            // In this case no day request is queued, so the stored day stays as it is.
            if (!ChestPurchaseHelper.IsChestPurchaseNextDayPossible())
            {
                return;
            }
            
            var saveEntiy = stateContext.CreateEntity();
            saveEntiy.isSavedData = true;
            saveEntiy.AddName(ChestPurchaseDaySaveDataSystem.selectSendKey);
            // The date comes from the shared Contexts instance's current real time entity, not
            // from the contexts passed to the constructor.
            DateTime dagte = Contexts.sharedInstance.state.currentRealTimeEntity.currentRealTime.CurrentTime;
            saveEntiy.AddDateTime(dagte);
        }
    }
}
