// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the native utilities (mail, crash report, rate popup, debug console); each prints one line, and the ad tracking choice is kept in PlayerPrefs.
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORUtilityManager
    {
        const string AdTrackingDisabledKey = "VALVATOR.AdTrackingDisabled";

        public void SendLogs(string recipientEmail, string subject, string body, string[] attachmentPaths, int requestCode)
        {
            VALVATORRunner.Print("send logs to " + recipientEmail + ": " + subject + " (" + body.Length + " characters)");
        }

        public void SaveAndSendStackTrace(string condition, string stackTrace)
        {
            VALVATORRunner.Print("stack trace: " + condition);
        }

        // The game passes and reads this flag as its "AdTrackingEnabled" setting (ValvaTorAdTrackingSystem),
        // so a device that was never set answers as that setting starts: on.
        public bool IsAdTrackingDisabled() => PlayerPrefs.GetInt(AdTrackingDisabledKey, 1) != 0;

        public void DisableAdTracking(bool disable)
        {
            PlayerPrefs.SetInt(AdTrackingDisabledKey, disable ? 1 : 0);
        }

        public void RequestRateThisAppPopup()
        {
            VALVATORRunner.Print("rate this app");
        }

        public void ShowDebugConsole()
        {
            VALVATORRunner.Print("debug console");
        }
    }
}
