namespace Selrolor.MinisRun
{
    /// <summary>
    /// Local notifications. The systems that reschedule a reminder ask for the old one to be
    /// cancelled first, so the cancel system comes after them, and the schedule system last.
    /// </summary>
    public class LocalNotificationSystems : Feature
    {
        public LocalNotificationSystems(Contexts contexts) : base("Local Notification Systems")
        {
            Add(new LocalNotificationFreeChestInitializeSystem(contexts));
            Add(new LocalNotificationFreeChestSystem(contexts));
            Add(new LocalNotificationDailyMissionsRefreshSystem(contexts));
            Add(new LocalNotificationBackToGameSystem(contexts));
            Add(new LocalNotificationCancelSystem(contexts));
            Add(new LocalNotificationScheduleSystem(contexts));
        }
    }
}
