/*
 * Asset holding the run count from which local notifications become available.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NotificationsSettingsSO", menuName = "SO/NotificationsSettingsSO")]
public class NotificationsSettingsSO : ScriptableObject
{
    [Header("World")]
    public int LocalNotificationsAvailableRunNumber;
}
