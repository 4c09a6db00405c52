/*
 * Persists the "SpecialOffersState" string, which starts empty. For each "SpecialOffersStateSend"
 * entity, Execute copies its string into the stored entry, marks it for saving and flags the send
 * destroyed. The whole string is replaced each time.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class SpecialOffersStateSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string SPECIAL_OFFERS_SEND = "SpecialOffersStateSend";
        public const string SPECIAL_OFFERS_KEY = "SpecialOffersState";

        public SpecialOffersStateSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateStringData(SPECIAL_OFFERS_KEY, string.Empty, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == SPECIAL_OFFERS_SEND;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The lookup is repeated for every send but finds the same entry each time, so
                // after a batch the last send's string is the one kept.
                var stringEntity = stateContext.GetEntitiesWithName(SPECIAL_OFFERS_KEY).SingleEntity();
                stringEntity.ReplaceStringData(entity.stringData.Value);
                stringEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
