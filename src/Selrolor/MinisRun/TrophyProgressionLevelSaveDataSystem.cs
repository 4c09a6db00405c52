/*
 * Keeps the "TrophyLevel" integer, which starts at zero. Every "TrophyLevelSend" entity replaces
 * it with its amount, requests a save and is flagged destroyed. With no maximum check, a lower
 * level overwrites a higher one.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class TrophyProgressionLevelSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public const string TROPHY_LEVEL_SAVE_KEY = "TrophyLevel";
        public const string TROPHY_LEVEL_SAVE_SEND_KEY = "TrophyLevelSend";
        private readonly StateContext stateContext;

        public TrophyProgressionLevelSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(TROPHY_LEVEL_SAVE_KEY, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // The collector reacts only when SavedData is added, which is the same event the plain
            // matcher form uses.
            return context.CreateCollector(StateMatcher.SavedData.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == TROPHY_LEVEL_SAVE_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Resolved per send. With several sends in one batch, the last amount processed
                // remains.
                var trophyEntity = stateContext.GetEntitiesWithName(TROPHY_LEVEL_SAVE_KEY).SingleEntity();
                trophyEntity.ReplaceInteger(entity.integer.Amount);
                trophyEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
