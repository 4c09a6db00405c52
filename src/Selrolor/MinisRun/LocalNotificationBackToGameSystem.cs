/*
 * Reschedules the back-to-game local notifications. This happens when the saved data finishes
 * loading and again on every scene change, in both cases only while the run-number check allows
 * notifications. For each configured balancing entry i, it first posts a cancel request and then a
 * schedule request, both using the id derived from the BackToGame type and i. The state-context
 * systems that handle those components do the actual platform work. Rescheduling each time pushes
 * each notification's delay forward from the latest event.
 */
using Entitas;
using Net.Agasper;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

namespace Selrolor.MinisRun
{
    public class LocalNotificationBackToGameSystem : ReactiveSystem<UIEntity>, IInitializeSystem, ISaveDataLoadedListener
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public LocalNotificationBackToGameSystem(Contexts context) : base(context.uI)
        {
            stateContext = context.state;
            uiContext = context.uI;
        }

        public void Initialize()
        {
            // Registering this system as a save-data listener through a UI entity is what makes
            // OnDataLoaded run once saves are loaded.
            uiContext.CreateEntity().AddSaveDataLoadedListener(this);
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // No Added() is given, so a ChangeScene component being added collects the entity.
            return context.CreateCollector(UIMatcher.ChangeScene);
        }

        protected override bool Filter(UIEntity entity)
        {
            // The filter ignores the entity and depends only on the global run-number check. When
            // that check fails, every ChangeScene in the batch is dropped.
            return LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<UIEntity> entities)
        {
            // The full notification list is rebuilt once for each collected entity. Two scene
            // changes in one batch rebuild it twice, and each pass cancels before scheduling
            // again.
            foreach (var entity in entities)
            {
                Debug.Log("Creating notifications at ChangeScene");
                CreateNotifications();
            }
        }

        public void OnDataLoaded()
        {
            if (!LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber())
                return;

            Debug.Log("Creating notifications at DataLoaded");
            CreateNotifications();
        }

        private void CreateNotifications()
        {
            // With no local-notification balancing component loaded, nothing is cancelled or
            // scheduled.
            if (stateContext.balancingDataEntity.hasLocalNotificationBalancingData)
            {
                var localNotificationsList = stateContext.balancingDataEntity.localNotificationBalancingData.Data;

                for (int i = 0; i < localNotificationsList.Count; i++)
                {
                    int id = LocalNotificationHelper.GetLocalNotificationId(LocalNotificationType.BackToGame, i);
                    // The cancel is posted before the schedule for the same id, so a new schedule
                    // replaces any earlier one with that id.
                    CancelNotification(id);
                    SendLocalNotification(localNotificationsList[i], id);
                }
            }
        }

        private void SendLocalNotification(LocalNotificationsBalancingData data, int id)
        {
            var entity = stateContext.CreateEntity();
            // Title and Message are localization keys and are translated when scheduled. Delay is
            // passed through unchanged.
            entity.AddLocalNotificationSchedule(id, data.Delay, LocalizationManager.GetTranslation(data.Title), LocalizationManager.GetTranslation(data.Message), LocalNotificationConstants.notificationColor32, true, true, true, "app_icon");
        }

        private void CancelNotification(int id)
        {
            var entity = stateContext.CreateEntity();
            // On a freshly created entity, ReplaceLocalNotificationCancel simply adds the
            // component.
            entity.ReplaceLocalNotificationCancel(id);
        }
    }
}
