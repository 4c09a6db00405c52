/*
 * Cancels scheduled local notifications. Each LocalNotificationCancel entity passes its id to
 * LocalNotification.CancelNotification and is then destroyed. Entities are only processed while
 * the run-number check allows notifications.
 */
using Entitas;
using Net.Agasper;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class LocalNotificationCancelSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public LocalNotificationCancelSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.LocalNotificationCancel);
        }

        protected override bool Filter(StateEntity entity)
        {
            // The filter is global rather than per entity. When notifications are disallowed,
            // cancel requests are dropped from the collector and never run.
            return LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                Debug.Log(string.Format("[LocalNotification] Cancel the Noficiation with id {0}", entity.localNotificationCancel.id));
                LocalNotification.CancelNotification(entity.localNotificationCancel.id);

                // Each cancel entity is one request, so it is destroyed after use.
                entity.isDestroyed = true;
            }
        }
    }
}
