/*
 * Persists push-notification statuses reported on UI entities by creating, for each collected
 * entity, a saved-data state entity named PushNotificationEnabledSend that holds the status bool.
 * While LocalNotificationHelper reports false, Filter drops the statuses.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{   
    public class ValvaTorPushNotificationStatusUpdaterSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;

        public ValvaTorPushNotificationStatusUpdaterSystem(Contexts context) : base(context.uI)
        {
            stateContext = context.state;
        }
        
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.ValvaTorPushNotificationStatus);
        }

        protected override bool Filter(UIEntity entity) => LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                SavePushNotificaionData(e.valvaTorPushNotificationStatus.status);
            }
        }

        private void SavePushNotificaionData(bool flag)
        {
            // A new entity is created per status, so two statuses in one batch yield two
            // saved-data entities with the same name.
            var entity = stateContext.CreateEntity();
            entity.isSavedData = true;
            entity.AddName("PushNotificationEnabledSend");
            entity.AddBoolean(flag);
        }
    }
}
