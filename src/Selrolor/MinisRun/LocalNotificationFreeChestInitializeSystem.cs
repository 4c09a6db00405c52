/*
 * Posts a cancel for notification id 0 whenever a FreeChest component is added, then converts the
 * chest's remaining unlock time into a free-chest notification request. Current time comes from
 * the shared state context's currentRealTime. A new entity flagged isLocalNotification carries the
 * delay in milliseconds, for another system to schedule.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class LocalNotificationFreeChestInitializeSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public LocalNotificationFreeChestInitializeSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.FreeChest);
        }

        protected override bool Filter(StateEntity entity)
        {
            return LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The cancel is posted on every chest update, even when no new notification
                // follows. An already-unlocked chest therefore only clears id 0.
                CancelNotification();

                var unlockTime = entity.freeChest.UnlockTime;
                var timeNow = Contexts.sharedInstance.state.currentRealTime.CurrentTime;

                var timeDifferenceTotalSeconds = unlockTime.Subtract(timeNow).TotalSeconds;
                // A zero or negative gap means the chest is already unlocked, so nothing is
                // scheduled. For example, unlocking 10 s ago gives -10, and only the cancel is
                // posted.
                if (timeDifferenceTotalSeconds > 0)
                {
                    var localNotification = stateContext.CreateEntity();
                    localNotification.isLocalNotification = true;
                    // The cast to long cuts off the fraction, so 90.7005 s becomes a 90700 ms delay.
                    localNotification.ReplaceLocalNotificationFreeChest((long) (timeDifferenceTotalSeconds * 1000));
                }
            }
        }

        private void CancelNotification()
        {
            var entity = stateContext.CreateEntity();
            entity.ReplaceLocalNotificationCancel(0);
        }
    }
}
