using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Root of the menu scenes: the splash screen, the home screen, the character, companion and
    /// lands screens.
    /// </summary>
    public class OutgameController : GameController
    {
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Contexts.sharedInstance.game.Reset();
        }

        protected override Systems createSystems(Contexts contexts)
        {
            // Order matters: the session and the balancing data come before the services and the
            // state systems that read them at initialization; the selection logs read the previous
            // selection before the state systems save the new one; a refresh goes to the screen
            // the input left, before a transaction opens a chest reveal over it, and asks for data
            // before the providers in ViewSystems answer it and the answers are handed to the
            // screens.
            return new Feature("Systems")
                .Add(new InputSystems(contexts))
                .Add(new RefreshScreenSystem(contexts))
                .Add(new SessionInitializeSystem(contexts))
                .Add(new BalancingDataSystems(contexts))
                .Add(new VALVATORSystem(contexts))
                .Add(new LogOutgameSystems(contexts))
                .Add(new StateSystems(contexts))
                .Add(new LogRouterSystems(contexts))
                .Add(new UIEventSystems(contexts))
                .Add(new AsyncLoadSystem(contexts))
                .Add(new ViewSystems(contexts))
                .Add(new SetupDialogSystem(contexts))
                .Add(new ChangeSceneSystem(contexts, this))
                .Add(new DestroySystem(contexts))
                .Add(new StateDestroySystem(contexts));
        }
    }
}
