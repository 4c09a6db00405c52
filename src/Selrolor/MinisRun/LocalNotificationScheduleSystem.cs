/*
 * Sends a device notification for each state entity that gains a schedule component, passing all
 * of the schedule's fields to LocalNotification.SendNotification and then flagging the entity
 * destroyed. When the run-number check fails, Filter drops the collected entities and this system
 * neither sends them nor flags them.
 */
using Entitas;
using Net.Agasper;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Schedules platform local notifications when schedule entities are added.
    /// </summary>
    public class LocalNotificationScheduleSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public LocalNotificationScheduleSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.LocalNotificationSchedule);
        }

        protected override bool Filter(StateEntity entity)
        {
            // The check ignores the entity, so every entity collected in a frame passes or fails
            // together.
            return LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                var schedule = entity.localNotificationSchedule;
                Debug.Log(string.Format("[LocalNotification] Schedule the Notification with id {0}", schedule.id));
                LocalNotification.SendNotification(schedule.id, schedule.delayMs, schedule.title, schedule.message, schedule.bgColor,
                                                   schedule.sound, schedule.vibrate, schedule.lights, schedule.bigIcon);

                // Flagging after sending means each schedule is sent once.
                entity.isDestroyed = true;
            }
        }
    }
}
