using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Counts the milliseconds of real time played since the run started, leaving out pauses and
    /// the time the player lies dead; the run's finish event reports it.
    /// </summary>
    public class WorldRunDurationSystem : IExecuteSystem
    {
        readonly GameContext gameContext;

        public WorldRunDurationSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            GameEntity player = gameContext.playerEntity;
            if (world == null || !world.isGameStarted || world.isPaused)
                return;

            if (player == null || player.isDead)
                return;

            float duration = world.hasRunDuration ? world.runDuration.Duration_MS : 0f;
            world.ReplaceRunDuration(duration + GameTime.UnscaledDeltaTime * 1000f);
        }
    }
}
