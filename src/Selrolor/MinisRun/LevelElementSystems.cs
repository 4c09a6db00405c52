namespace Selrolor.MinisRun
{
    /// <summary>
    /// The raccoon intro and the behaviour of spawned level elements: views are set up when they
    /// arrive, moving elements are driven each frame, and the reactions to hits follow.
    /// </summary>
    public class LevelElementSystems : Feature
    {
        public LevelElementSystems(Contexts contexts) : base("Level Element Systems")
        {
            Add(new RaccoonFirstIntroSystem(contexts));
            Add(new RaccoonIntroSystem(contexts));
            Add(new RaccoonAnimationInitSystem(contexts));
            Add(new RaccoonCloudsExecuteSystem(contexts));
            Add(new PlayerCloudsExecuteSystem(contexts));

            Add(new PlatformExtendViewSystem(contexts));
            Add(new SetSwingingObjSystem(contexts));
            Add(new ShakingObjSystem(contexts));
            Add(new SetupEruptSystem(contexts));

            Add(new SwingingObjSystem(contexts));
            Add(new RestableAreaHitSystem(contexts));
            Add(new RestableAreaMoveSystem(contexts));

            Add(new ObstacleHitFeedbackSystem(contexts));
            Add(new ShowParticlesOnPlayerObstacleCollisionSystem(contexts));
            Add(new PlayObstacleCrushSoundSystem(contexts));
            Add(new FadeOutObjSystem(contexts));
            Add(new UnderMapObjSystem(contexts));
        }
    }
}
