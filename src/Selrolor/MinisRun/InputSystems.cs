namespace Selrolor.MinisRun
{
    /// <summary>
    /// Handles what the player asks for through screens and buttons. Runs first, so the requests
    /// made since the last frame reach the game systems in the same frame.
    /// </summary>
    public class InputSystems : Feature
    {
        public InputSystems(Contexts contexts) : base("Input Systems")
        {
            Add(new InitialSceneDeciderSystem(contexts));
            // The end screen raises the lost input before the systems that save the run read it.
            Add(new DisplayEndScreenSystem(contexts));
            Add(new HUDGoBackSystem(contexts));

            Add(new HomeScreenInputSystem(contexts));
            // Each notifier follows its screen's input, which creates the selection it turns into
            // a save request.
            Add(new CharacterSelectInputSystem(contexts));
            Add(new CharacterSelectedNotifierSystem(contexts));
            Add(new CompanionSelectInputSystem(contexts));
            Add(new CompanionSelectedNotifierSystem(contexts));
            Add(new ChestRevealScreenInputSystem(contexts));
            Add(new ResultScreenInputSystem(contexts));
            Add(new ShopScreenInputSystem(contexts));
            Add(new SpecialOfferInputSystem(contexts));
            Add(new SettingsScreenInputSystem(contexts));
            Add(new SettingsFooterInputSystem(contexts));
            Add(new TogglePushNotificationSystem(contexts));

            Add(new ClaimRewardInputSystem(contexts));
            Add(new ClaimDailyMissionRewardInputSystem(contexts));
            Add(new GiveDailyMissionsDailyRewardSystem(contexts));

            Add(new InputCleanupSystem(contexts));
        }
    }
}
