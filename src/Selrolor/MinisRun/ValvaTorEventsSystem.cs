/*
 * Groups the eleven ValvaTor event forwarders into one Entitas feature, so adding this feature to
 * the game's systems registers them all at once.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Selrolor.MinisRun
{
    public class ValvaTorEventsSystem : Feature
    {
        public ValvaTorEventsSystem(Contexts contexts) : base("ValvaTor EventsSystem")
        {
            // Children run in the order added, so within one frame purchase events reach the
            // manager before achievement events, and the custom events come last.
            Add(new ValvaTorEventInAppPurchaseSystem(contexts));
            Add(new ValvaTorEventAchievementCompleteSystem(contexts));
            Add(new ValvaTorEventSelectContentSystem(contexts)); 
            Add(new ValvaTorEventTutorialBeginSystem(contexts));
            Add(new ValvaTorEventTutorialCompleteSystem(contexts));
            Add(new ValvaTorEventLevelUpSystem(contexts));
            Add(new ValvaTorEventLevelCompleteSystem(contexts));
            Add(new ValvaTorEventEarnVirtualCurrencySystem(contexts));
            Add(new ValvaTorEventSpendVirtualCurrencySystems(contexts));
            Add(new ValvaTorEventCustomInstantSendSystem(contexts));
            Add(new ValvaTorEventCustomSystem(contexts));
        }
    }
}
