// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): analytics; each event prints one line.
namespace VALVATOR
{
    public class VALVATOREventManager
    {
        public void AddEvent(string eid, string gid, string p1, string p2, double? p3, double? p4, string p5, double? res, string jsonData, bool isOnDemand)
        {
            Print("event", eid, gid, p1, p2, p3, p4, p5, res, jsonData, isOnDemand);
        }

        public void AddEventAndSend(string eid, string gid, string p1, string p2, double? p3, double? p4, string p5, double? res, string jsonData, bool isOnDemand)
        {
            Print("event sent", eid, gid, p1, p2, p3, p4, p5, res, jsonData, isOnDemand);
        }

        public void AddEventTutorialBegin(string stepId)
        {
            Print("tutorial begin", stepId);
        }

        public void AddEventTutorialComplete(string stepId)
        {
            Print("tutorial complete", stepId);
        }

        public void AddEventLevelUp(string levelId)
        {
            Print("level up", levelId);
        }

        public void AddEventLevelComplete(string levelId)
        {
            Print("level complete", levelId);
        }

        public void AddEventInAppPurchase(string productId, string productName, string currency, int quantity, int value)
        {
            Print("in-app purchase", productId, productName, currency, quantity, value);
        }

        public void AddEventEarnVirtualCurrency(string currencyId, string gameplayId, int currencyChange, int currencyBalance)
        {
            Print("earn virtual currency", currencyId, gameplayId, currencyChange, currencyBalance);
        }

        public void AddEventSpendVirtualCurrency(string currencyId, string gameplayId, int currencyChange, int currencyBalance)
        {
            Print("spend virtual currency", currencyId, gameplayId, currencyChange, currencyBalance);
        }

        public void AddEventSelectContent(string contentId)
        {
            Print("select content", contentId);
        }

        public void AddEventAchievementComplete(string achievementId)
        {
            Print("achievement complete", achievementId);
        }

        static void Print(string name, params object[] values)
        {
            VALVATORRunner.Print(name + " " + string.Join(" ", values));
        }
    }
}
