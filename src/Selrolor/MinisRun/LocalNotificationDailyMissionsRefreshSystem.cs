/*
 * Turns daily-mission refresh requests into a scheduled local notification. A collected entity
 * must also be flagged isLocalNotification, and the run-number check must pass. For each such
 * entity a new state entity gets a LocalNotificationSchedule with id 1, the request's delay and
 * the fixed daily-mission title and message. The request entity is then destroyed.
 */
using I2.Loc;
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class LocalNotificationDailyMissionsRefreshSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public LocalNotificationDailyMissionsRefreshSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Entities with the refresh component but without the isLocalNotification flag are
            // collected, then rejected by Filter. They are left in place and are not destroyed.
            return context.CreateCollector(StateMatcher.LocalNotificationDailyMissionsRefresh);
        }

        protected override bool Filter(StateEntity entity)
        {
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
            var entity = stateContext.CreateEntity();
            // The id is always 1, so each refresh schedules under the same id. The delay in
            // milliseconds is copied unchanged from the request.
            entity.AddLocalNotificationSchedule(1, e.localNotificationDailyMissionsRefresh.delayMs,
                                                        ScriptLocalization.local_notification_dailymission_title,
                                                        ScriptLocalization.local_notification_dailymission_message, LocalNotificationConstants.notificationColor32,
                                                        true, true, true, "app_icon");
        }
    }
}
