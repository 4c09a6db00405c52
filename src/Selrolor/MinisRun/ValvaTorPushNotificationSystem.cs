/*
 * Connects push notification subscription requests, the push notification manager and the UI.
 * Subscribe or unsubscribe flag entities call the manager and show a loading spinner. The
 * manager's callbacks hide the spinner and publish a ValvaTorPushNotificationStatus UI entity with
 * true or false. Initialize also registers this system as a save-data-loaded listener. When data
 * loads with the saved PushNotificationEnabled value true, it subscribes once and marks the
 * valvaTor entity as registered. Both request handling and the data-loaded path depend on
 * LocalNotificationHelper's run-number check.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

namespace Selrolor.MinisRun
{
    public class ValvaTorPushNotificationSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem, ISaveDataLoadedListener
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;
        /// <summary>
        /// Null until Initialize finds a manager, and null again after TearDown; Execute and
        /// registration use it without a check.
        /// </summary>
        private VALVATORPushNotificationManager notificationManager;

        public ValvaTorPushNotificationSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        public void Initialize()
        {
            UIEntity entity = uiContext.CreateEntity();
            // The listener entity is created even when no manager exists, so OnDataLoaded can
            // still run.
            entity.AddSaveDataLoadedListener(this);

            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorPushNotificationManager)
            {
                notificationManager = stateContext.valvaTorEntity.valvaTorPushNotificationManager.manager;
                notificationManager.OnSubscribedToPushNotification += OnSubscribedToPushNotification;
                notificationManager.OnUnSubscribedToPushNotification += OnUnSubscribedToPushNotification;
            }
        }

        public void TearDown()
        {
            if (notificationManager == null)
            {
                return;
            }

            notificationManager.OnSubscribedToPushNotification -= OnSubscribedToPushNotification;
            notificationManager.OnUnSubscribedToPushNotification -= OnUnSubscribedToPushNotification;
            // Clearing the field makes a second TearDown return early instead of unsubscribing
            // twice.
            notificationManager = null;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.ValvaTorPushNotificationSubscribe.Added(), StateMatcher.ValvaTorPushNotificationUnSubscribe.Added()
            );
        }

        protected override bool Filter(StateEntity entity)
        {
            // When notifications are not available for this run, the subscribe and unsubscribe
            // requests are ignored and not destroyed.
            return LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber();
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // An entity with both flags calls subscribe and then unsubscribe, showing the spinner
            // twice.
            foreach (var e in entities)
            {
                if (e.isValvaTorPushNotificationSubscribe)
                {
                    notificationManager.SubscribeToPushNotification();
                    ShowSpinner();
                }

                if (e.isValvaTorPushNotificationUnSubscribe)
                {
                    notificationManager.UnSubscribeToPushNotificaion();
                    ShowSpinner();
                }
            }
        }

        private void OnSubscribedToPushNotification()
        {
            HideSpinner();
            // Each callback creates a new status entity rather than replacing an earlier one.
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddValvaTorPushNotificationStatus(true);
        }

        private void OnUnSubscribedToPushNotification()
        {
            HideSpinner();
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddValvaTorPushNotificationStatus(false);
        }

        private void ShowSpinner()
        {
            UIEntity uiEntity = uiContext.CreateEntity();
            // Spinner changes are sent as UI action entities: showing adds
            // LoadingSpinnerShow(true), and hiding sets the LoadingSpinnerHide flag.
            uiEntity.isUIAction = true;
            uiEntity.AddLoadingSpinnerShow(true);
        }

        private void HideSpinner()
        {
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.isLoadingSpinnerHide = true;
        }

        private void RegisterForPushNotifications()
        {
            notificationManager.SubscribeToPushNotification();
        }

        private void InitializePushRegistrationIfNeeded()
        {
            // The registered flag lives on the valvaTor entity, so after the first registration
            // later data loads do not subscribe again.
            bool shouldRetry = !stateContext.valvaTorEntity.isValvaTorPushManagerRegistered;
            if (shouldRetry)
            {
                RegisterForPushNotifications();
                // The flag is set right after the call, whether or not the subscription callback
                // has arrived yet.
                stateContext.valvaTorEntity.isValvaTorPushManagerRegistered = true;
            }
        }

        public void OnDataLoaded()
        {
            if (!LocalNotificationHelper.AreLocalNotificationsAvaiableBasingOnRunNumber())
            {
                return;
            }

            // The saved setting is looked up by entity name. With none the method does nothing,
            // and with more than one SingleEntity throws.
            HashSet<StateEntity> entitiesWithName = stateContext.GetEntitiesWithName("PushNotificationEnabled");
            if (entitiesWithName.Count > 0)
            {
                bool pushNotificationEnabled = entitiesWithName.SingleEntity().boolean.Value;
                if (pushNotificationEnabled)
                {
                    InitializePushRegistrationIfNeeded();
                }
            }
        }
    }
}
