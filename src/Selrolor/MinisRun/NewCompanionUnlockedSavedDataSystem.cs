/*
 * Persists the "NewCompanionsUnlocked" string, which starts empty. Execute copies the string of
 * every "NewCompanionsUnlockedSend" entity into it, sets the save flag and flags the send
 * destroyed. With several sends in one batch, the last one processed wins.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class NewCompanionUnlockedSavedDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string NEW_COMPANION_UNLOCKED_SEND = "NewCompanionsUnlockedSend";
        public const string NEW_COMPANION_UNLOCKED_KEY = "NewCompanionsUnlocked";

        public NewCompanionUnlockedSavedDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateStringData(NEW_COMPANION_UNLOCKED_KEY, string.Empty, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == NEW_COMPANION_UNLOCKED_SEND;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Fetched once before the loop. It is the entry created in Initialize, so Initialize
            // must have run first.
            var stringEntity = stateContext.GetEntitiesWithName(NEW_COMPANION_UNLOCKED_KEY).SingleEntity();
            foreach (var entity in entities)
            {
                // The string is overwritten rather than merged, so two sends of "a" then "b" leave
                // only "b".
                stringEntity.ReplaceStringData(entity.stringData.Value);
                stringEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
