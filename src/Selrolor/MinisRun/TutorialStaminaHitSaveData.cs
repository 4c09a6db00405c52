/*
 * Keeps the "TutorialStaminaHitData" integer, which starts at zero. Each
 * "TutorialStaminaHitDataSend" entity replaces it with its amount, marks it for saving and is
 * flagged destroyed. There is no comparison or accumulation.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class TutorialStaminaHitSaveData : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string selectSendKey = "TutorialStaminaHitDataSend";
        public const string selectKey = "TutorialStaminaHitData";
        public TutorialStaminaHitSaveData(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(selectKey, 0, true);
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
            foreach (var entity in entities)
            {
                // Resolved per send. The entry exists only after Initialize has run.
                var dataEntity = stateContext.GetEntitiesWithName(selectKey).SingleEntity();
                // The amount is stored as given, so a send of 0 resets the value.
                dataEntity.ReplaceInteger(entity.integer.Amount);
                dataEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        } 
    }
}
