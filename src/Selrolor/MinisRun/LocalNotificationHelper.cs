/*
 * Helpers for local notifications: building ids, and checking against a settings threshold whether
 * enough endless runs have been played.
 */
using Entitas;
using I2.Loc;

namespace Selrolor.MinisRun
{
    public static class LocalNotificationHelper
    {
        private const int NOTIFICATION_ID_OFFSET = 100;

        /// <summary>
        /// The id depends only on index: index 3 gives 103, and non-negative indexes give ids of
        /// 100 and above.
        /// </summary>
        public static int GetLocalNotificationId(LocalNotificationType type, int index)
        {
            return NOTIFICATION_ID_OFFSET + index;
        }

        /// <summary>
        /// True once the stored endless run count reaches the threshold: with a threshold of 3, a
        /// count of 3 passes and 2 does not.
        /// </summary>
        public static bool AreLocalNotificationsAvaiableBasingOnRunNumber()
        {
            StateEntity runNumberEntity =
                Contexts.sharedInstance.state.GetEntitiesWithName("EndlessRunCount").SingleEntity();
            int runNumberBorder = SettingsService.GetSetting<NotificationsSettingsSO>()
                .LocalNotificationsAvailableRunNumber;
            return runNumberEntity.integer.Amount >= runNumberBorder;
        }
    }
}
