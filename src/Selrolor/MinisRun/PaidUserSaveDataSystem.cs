/*
 * Persists a "PaidUser" boolean that starts false. Execute compares each "PaidUserSend" value with
 * the stored one and writes it, with the save flag, only when they differ. Repeated identical
 * sends therefore change nothing. Every send entity is flagged destroyed either way.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PaidUserSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;
        public const string PAID_USER_KEY = "PaidUser";
        public const string PAID_USER_SEND_KEY = "PaidUserSend";

        public PaidUserSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(PAID_USER_KEY, false, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == PAID_USER_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            var dataEntity = stateContext.GetEntitiesWithName(PAID_USER_KEY).SingleEntity();
            foreach (var entity in entities)
            {
                // The comparison is against the live stored value, so in a batch of true then true
                // over a stored false, only the first send writes and requests a save.
                if (entity.boolean.Value != dataEntity.boolean.Value)
                {
                    dataEntity.ReplaceBoolean(entity.boolean.Value);
                    dataEntity.isToSave = true;
                }

                entity.isDestroyed = true;
            }
        }
    }
}
