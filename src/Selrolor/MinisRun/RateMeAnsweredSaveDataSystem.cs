/*
 * Stores the "RateMeDontLike" boolean, which starts false. It is updated from entities named
 * "RateMeDontLikeSend". Each send overwrites the value unconditionally, marks it for saving and is
 * flagged destroyed, so a later false can clear an earlier true.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class RateMeAnsweredSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string rateMeDontLikeKey = "RateMeDontLike";
        public const string rateMeAnsweredSendKey = "RateMeDontLikeSend";

        public RateMeAnsweredSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(rateMeDontLikeKey, false, true);
        }
        
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == rateMeAnsweredSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Looked up once per batch. Execute relies on the entry created in Initialize.
            var dataEntity = stateContext.GetEntitiesWithName(rateMeDontLikeKey).SingleEntity();
            foreach (var entity in entities)
            {
                // There is no change check, so sending the value already stored still sets the
                // save flag.
                dataEntity.ReplaceBoolean(entity.boolean.Value);
                dataEntity.isToSave = true;
                entity.isDestroyed = true;
            }
        }
    }
}
