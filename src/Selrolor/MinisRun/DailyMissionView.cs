/*
 * Refreshes the daily-mission chest widget from one DailyMissionsCollection, deriving three
 * independent UI states from it: the chest shake, the claimed checkmark and the notification
 * badge. The shake plays only while the chest is unclaimed and every mission has reached its goal.
 * The badge shows when the collection is flagged to animate or when any unclaimed mission has
 * reached its goal.
 */
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DailyMissionView : MonoBehaviour
    {
        [SerializeField] private GameObject ChestClaimedMark;
        [SerializeField] private GameObject NotificationMark;
        [SerializeField] private ShakeEffect ChestShakeEffect;
        
        public void UpdateView(DailyMissionsCollection collection)
        {
            SetUpShakeEffect(collection);
            SetUpCheckmark(collection);
            SetUpNotification(collection);
        }

        private void SetUpShakeEffect(DailyMissionsCollection collection)
        {
            // Stopping first means a repeated UpdateView never leaves an earlier shake running
            // once the chest no longer qualifies.
            ChestShakeEffect.Stop(true);
            
            // All returns true for an empty mission list, so an unclaimed chest with no missions
            // still shakes.
            bool shouldPlayShakeEffect = !collection.IsChestClaimed &&
                                         collection.DailyMissions.ToList().All(x => x.CurrentProgress >= x.MissionData.Dailymissiongoal);
            
            if (shouldPlayShakeEffect)
            {
                ChestShakeEffect.Play();
            }
        }

        private void SetUpCheckmark(DailyMissionsCollection collection)
        {
            ChestClaimedMark.SetActive(collection.IsChestClaimed);
        }

        private void SetUpNotification(DailyMissionsCollection collection)
        {
            bool notify = collection.IsAnimate;
            
            for (int i = 0; i < collection.DailyMissions.Length; i++)
            {
                // Once notify is true it stays true. For example, one claimed finished mission and
                // one unclaimed finished mission turn it on at the second entry.
                notify = notify || !collection.DailyMissions[i].IsClaimed &&
                         collection.DailyMissions[i].CurrentProgress >= collection.DailyMissions[i].MissionData.Dailymissiongoal;
            }
            
            NotificationMark.SetActive(notify);
        }
    }
}
