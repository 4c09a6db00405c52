/*
 * Keeps the "RateMeShown" integer, which starts at zero. Every "RateMeShownSend" entity replaces
 * it with its amount, requests a save and is flagged destroyed. The value is taken as given, with
 * no accumulation or maximum.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class RateMeSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string rateMeShownKey = "RateMeShown";
        public const string rateMeShownSendKey = "RateMeShownSend";

        public RateMeSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(rateMeShownKey, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == rateMeShownSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            var dataEntity = stateContext.GetEntitiesWithName(rateMeShownKey).SingleEntity();
            foreach (var entity in entities)
            {
                // The amount is stored, not added, so a send of 2 over a stored 5 leaves 2.
                dataEntity.ReplaceInteger(entity.integer.Amount);
                dataEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
