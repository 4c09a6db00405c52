/*
 * Persists whether push notifications are enabled, as a boolean that starts true. Each
 * "PushNotificationEnabledSend" entity is compared with the stored value. It is written, with the
 * save flag, only when the two differ. Every send is flagged destroyed afterward.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PushNotificationSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string PUSH_NOTIFICATION_KEY = "PushNotificationEnabled";
        public const string PUSH_NOTIFICATION_SEND_KEY = "PushNotificationEnabledSend";

        public PushNotificationSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(PUSH_NOTIFICATION_KEY, true, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == PUSH_NOTIFICATION_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            var dataEntity = stateContext.GetEntitiesWithName(PUSH_NOTIFICATION_KEY).SingleEntity();
            foreach (var entity in entities)
            {
                // Each send is checked against the value as updated so far. For example, false
                // then true over a stored true writes twice and ends true, with the save flag set.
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
