/*
 * Reacts to state entities getting LocalNotificationFreeChest and keeps those also flagged as
 * local notifications, while the run-number check allows notifications. Each one becomes a new
 * schedule entity that carries the request's delay, the localized free chest title and message,
 * the shared notification colour and an icon name. The request entity is then flagged destroyed.
 * Requests the filter rejects are not destroyed here.
 */
using I2.Loc;
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Schedules the free chest reminder using the delay carried on the request entity.
    /// </summary>
    public class LocalNotificationFreeChestSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public LocalNotificationFreeChestSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // A collector made from a matcher alone reacts when an entity enters the group.
            return context.CreateCollector(StateMatcher.LocalNotificationFreeChest);
        }

        protected override bool Filter(StateEntity entity)
        {
            // The run-number check is made again for each collected entity when the batch runs.
            return entity.isLocalNotification && LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                CreateLocalNotification(entity);
                entity.isDestroyed = true;
            }
        }

        private void CreateLocalNotification(StateEntity e)
        {
            // One schedule entity is made for each request.
            var entity = stateContext.CreateEntity();
            // Id 0 is the one LocalNotificationFreeChestInitializeSystem cancels before a new request.
            entity.AddLocalNotificationSchedule(0, e.localNotificationFreeChest.delayMs,
                                                        ScriptLocalization.local_notification_free_chest_title,
                                                        ScriptLocalization.local_notification_free_chest_message, LocalNotificationConstants.notificationColor32,
                                                        true, true, true, "app_icon");
        }
    }
}
