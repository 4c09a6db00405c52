/*
 * Keeps the "TrophyAmount" integer, which starts at zero. Each "TrophyAmountSend" entity
 * overwrites it with its amount, sets the save flag and is flagged destroyed. There is no
 * comparison, so the amount can go down as well as up.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class TrophyProgressionAmountSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public const string TROPHY_AMOUNT_SAVE_KEY = "TrophyAmount";
        public const string TROPHY_AMOUNT_SAVE_SEND_KEY = "TrophyAmountSend";
        private readonly StateContext stateContext;

        public TrophyProgressionAmountSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(TROPHY_AMOUNT_SAVE_KEY, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Added() states explicitly the default event of CreateCollector: only entities
            // gaining SavedData are collected.
            return context.CreateCollector(StateMatcher.SavedData.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == TROPHY_AMOUNT_SAVE_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Fetched again on each pass; the last send in a batch is the amount left.
                var progressionEntity = stateContext.GetEntitiesWithName(TROPHY_AMOUNT_SAVE_KEY).SingleEntity();
                progressionEntity.ReplaceInteger(entity.integer.Amount);
                progressionEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
