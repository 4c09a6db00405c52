using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The game's side of the partner plugin: grants activity rewards and records tracking events.
    /// </summary>
    public class MidenoPluginManage : MidenoSingleton<MidenoPluginManage>
    {
        [Serializable]
        private class BackgroundEvent
        {
            public string channel;
            public string time;
            public string eventName;
            public string value;
            public int count;
            public string extra;
        }

        /// <summary>
        /// Coins and diamonds go to the player through a state transaction, like any bought currency;
        /// the other kinds have no counterpart in this game and are only logged.
        /// </summary>
        public void Purchase(MidenoPurchaseType purchase, int amount)
        {
            if (purchase != MidenoPurchaseType.Coins && purchase != MidenoPurchaseType.Diamonds)
            {
                Debug.LogWarning("MidenoPluginManage.Purchase: no " + purchase + " in this game, " + amount + " not granted");
                return;
            }
            StateEntity entity = Contexts.sharedInstance.state.CreateEntity();
            entity.isTransaction = true;
            if (purchase == MidenoPurchaseType.Coins)
            {
                entity.AddBoughtSoftCurrency(amount);
            }
            else
            {
                entity.AddBoughtHardCurrency(amount);
            }
            entity.isTransactionBegin = true;
        }

        public void AddTrackingEvent(string eventId, string eventName, long value = 0)
        {
            Debug.Log("Mideno tracking: " + eventId + " " + eventName + " " + value);
        }

        /// <summary>
        /// Keeps the event as the data of the next background post.
        /// </summary>
        public void HandleWithStringAndAddEvent(string channel, string time, string eventName, string value, int count = 0, string extra = null)
        {
            var record = new BackgroundEvent();
            record.channel = channel;
            record.time = time;
            record.eventName = eventName;
            record.value = value;
            record.count = count;
            record.extra = extra;
            MidenoPluginBase.postdata = JsonUtility.ToJson(record);
            Debug.Log("Mideno event: " + MidenoPluginBase.postdata);
        }
    }
}
