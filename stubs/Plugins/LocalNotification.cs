// Plain stand-in of the Net.Agasper local-notifications plugin (written from the callers in src/): it records what it is asked to schedule or cancel and prints it.
using System.Collections.Generic;
using UnityEngine;

namespace Net.Agasper
{
    public static class LocalNotification
    {
        static readonly Dictionary<int, string> s_Scheduled = new Dictionary<int, string>();

        // The stand-in's record: the scheduled notifications by id ("title: message").
        public static IReadOnlyDictionary<int, string> Scheduled => s_Scheduled;

        public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor,
            bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
        {
            s_Scheduled[id] = title + ": " + message;
            Debug.Log("LocalNotification: scheduled " + id + " in " + delayMs + " ms: " + title + ": " + message);
        }

        public static void CancelNotification(int id)
        {
            s_Scheduled.Remove(id);
            Debug.Log("LocalNotification: cancelled " + id);
        }
    }
}
