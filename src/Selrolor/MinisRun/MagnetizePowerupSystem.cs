using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// While the player is magnetized, the collectibles within its distance, chests aside, are
    /// pulled to the player at its force in units a second; it is counted down in real time and
    /// removed at its end.
    /// </summary>
    public class MagnetizePowerupSystem : IExecuteSystem {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> collectibles;

        public MagnetizePowerupSystem(Contexts contexts) {
            gameContext = contexts.game;
            collectibles = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Collectible, GameMatcher.Position));
        }

        public void Execute() {
            GameEntity player = gameContext.playerEntity;
            if (gameContext.worldEntity.isPaused || !player.hasView || !player.hasMagnetized || player.isDead)
                return;

            MagnetizedComponent magnet = player.magnetized;
            Vector3 playerPosition = player.view.gameObject.transform.position;
            foreach (GameEntity collectible in collectibles.GetEntities()) {
                Vector3 position = collectible.position.Value;
                if (!collectible.isNotMagnetizing && Vector3.Distance(position, playerPosition) < magnet.MagnetDistance)
                    collectible.ReplacePosition(Vector3.MoveTowards(position, playerPosition, magnet.MagnetForce * Time.deltaTime));
            }

            magnet.Duration -= GameTime.UnscaledDeltaTime;
            if (magnet.Duration <= 0f)
                player.RemoveMagnetized();
        }
    }
}
