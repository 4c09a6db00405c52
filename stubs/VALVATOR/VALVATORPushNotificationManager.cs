// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): push notifications; a (un)subscription is confirmed on the next frame, and no push ever arrives.
using System;

namespace VALVATOR
{
    public class VALVATORPushNotificationManager
    {
        public event Action OnSubscribedToPushNotification;
        public event Action OnUnSubscribedToPushNotification;

        public void SubscribeToPushNotification()
        {
            VALVATORRunner.After(0, SubscribedToPushNotification);
        }

        public void UnSubscribeToPushNotificaion()
        {
            VALVATORRunner.After(0, UnSubscribedToPushNotification);
        }

        // The native side's answers.
        public void SubscribedToPushNotification()
        {
            OnSubscribedToPushNotification?.Invoke();
        }

        public void UnSubscribedToPushNotification()
        {
            OnUnSubscribedToPushNotification?.Invoke();
        }
    }
}
