using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// The player's view is bigger by the size increase's factor while it lasts; it is counted
    /// down in real time, and at its end removed and the view back to its normal size.
    /// </summary>
    public class SizeIncreasePowerupSystem : IExecuteSystem {
        private readonly GameContext gameContext;

        public SizeIncreasePowerupSystem(Contexts contexts) {
            gameContext = contexts.game;
        }

        public void Execute() {
            GameEntity player = gameContext.playerEntity;
            if (gameContext.worldEntity.isPaused || !player.hasView || !player.hasSizeIncreased || player.isDead)
                return;

            Transform view = player.view.gameObject.transform;
            player.sizeIncreased.Duration -= GameTime.UnscaledDeltaTime;
            if (player.sizeIncreased.Duration > 0f) {
                view.localScale = Vector3.one * (1f + player.sizeIncreased.Factor);
            }
            else {
                player.RemoveSizeIncreased();
                view.localScale = Vector3.one;
            }
        }
    }
}
