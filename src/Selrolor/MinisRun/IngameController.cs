using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Root of the run scene. The run's entities end with it: its views are unlinked before the
    /// scene changes, the game and input contexts are emptied for the next run, and the HUD's
    /// relay-icons listener leaves the UI context with it.
    /// </summary>
    public class IngameController : GameController
    {
        protected override void Start()
        {
            OptimizationHelper.CreateInstance();
            if (OptimizationHelper.Instance != null)
                OptimizationHelper.Instance.Setup();

            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            OptimizationHelper.RemoveInstance();

            var contexts = Contexts.sharedInstance;
            contexts.game.Reset();
            contexts.input.Reset();
            foreach (UIEntity listener in contexts.uI.GetEntities(UIMatcher.DisplayRelayIconsListener))
                listener.Destroy();
        }

        protected override Systems createSystems(Contexts contexts)
        {
            // Order matters: the player is created before the world (as in the level-editor scene),
            // and both before the systems that read them at initialization (the raccoon intro in
            // LevelElementSystems, missions, tutorial); the movement, ability and world systems run
            // before the collisions, triggers and power-ups that react to them; the run's start log
            // comes after the world, which picks the land it names, and the end-of-run logs before
            // the state, which grants the run's coins.
            return new Feature("Systems")
                .Add(new InputSystems(contexts))
                .Add(new SessionInitializeSystem(contexts))
                .Add(new BalancingDataSystems(contexts))
                .Add(new VALVATORSystem(contexts))
                .Add(new LogIngameSystems(contexts))
                .Add(new StateSystems(contexts))
                .Add(new PlayerInitSystem(contexts))
                .Add(new CompanionInitSystem(contexts))
                .Add(new PlayerMovementSystems(contexts))
                .Add(new PlayerRestoreSystems(contexts))
                .Add(new PlayerAbilitySystems(contexts))
                .Add(new WorldEndlessSystems(contexts))
                .Add(new LogRunStartSystem(contexts))
                .Add(new WorldInitResourceMapSystem(contexts))
                .Add(new WorldUpdateTimeScaleSystem(contexts))
                .Add(new WorldInitDestroyZoneSystem(contexts))
                .Add(new WorldSlowDownTimeSystem(contexts))
                .Add(new WorldMoveSystem(contexts))
                .Add(new WorldSpawnSystem(contexts))
                .Add(new WorldAbilityTokenSpawnSystem(contexts))
                .Add(new WorldRunDurationSystem(contexts))
                .Add(new LevelElementSystems(contexts))
                .Add(new PlayerStaminaSystems(contexts))
                .Add(new CollectibleSystems(contexts))
                .Add(new TriggerSystems(contexts))
                .Add(new PowerupSystems(contexts))
                .Add(new MissionSystems(contexts))
                .Add(new DailyMissionIngameSystems(contexts))
                .Add(new TutorialSystems(contexts))
                .Add(new GameEventSystems(contexts))
                .Add(new UIEventSystems(contexts))
                .Add(new LogRouterSystems(contexts))
                .Add(new AsyncLoadSystem(contexts))
                .Add(new WorldBackgroundOverlayInitSystem(contexts))
                .Add(new PerformanceOptimizerSystem(contexts))
                .Add(new RefreshScreenSystem(contexts))
                .Add(new ViewSystems(contexts))
                .Add(new SetupDialogSystem(contexts))
                .Add(new ChangeSceneSystem(contexts, this))
                .Add(new DestroySystem(contexts))
                .Add(new StateDestroySystem(contexts));
        }
    }
}
