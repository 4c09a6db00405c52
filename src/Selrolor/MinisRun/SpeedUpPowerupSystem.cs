using Entitas;

namespace Selrolor.MinisRun {
    /// <summary>
    /// While the player has a speed-up, WorldMoveSystem runs the world, and the player with it,
    /// faster by its factor; this counts the speed-up down in real time and removes it at its end.
    /// </summary>
    public class SpeedUpPowerupSystem : IExecuteSystem {
        private readonly GameContext gameContext;

        public SpeedUpPowerupSystem(Contexts contexts) {
            gameContext = contexts.game;
        }

        public void Execute() {
            GameEntity player = gameContext.playerEntity;
            if (gameContext.worldEntity.isPaused || !player.hasSpeedUp || player.isDead)
                return;

            player.speedUp.Duration -= GameTime.UnscaledDeltaTime;
            if (player.speedUp.Duration <= 0f)
                player.RemoveSpeedUp();
        }
    }
}
