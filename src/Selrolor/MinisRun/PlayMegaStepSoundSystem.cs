/*
 * Runs every frame and requests a step sound at fixed intervals while the enlarged player is on
 * the ground and not jumping.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayMegaStepSoundSystem : IExecuteSystem
    {
        const string STEP_SOUND_ID = "character_mega_step";
        const float TIME_BETWEEN = 0.2f;

        readonly StateContext stateContext;
        readonly GameContext gameContext;

        float elapsedTime;

        public PlayMegaStepSoundSystem(Contexts contexts)
        {
            stateContext = contexts.state;
            gameContext = contexts.game;
        }

        public void Execute()
        {
            if (!CanExecute())
                return;

            // Time accumulates only while the conditions hold, and a partial count carries over
            // across pauses. At a steady 0.03 s per frame, the seventh frame reaches 0.21, which
            // passes 0.2 and plays the sound; the counter then resets to zero.
            elapsedTime += Time.deltaTime;

            if (elapsedTime > TIME_BETWEEN)
            {
                elapsedTime = 0;
                stateContext.CreateEntity().AddPlaySoundEffect(STEP_SOUND_ID);
            }
        }

        /// <summary>
        /// Requires a view, SizeIncreased, not dead and Grounded, plus either no Jumping or a jump
        /// count at or below zero.
        /// </summary>
        bool CanExecute()
        {
            GameEntity playerEntity = gameContext.playerEntity;
            return playerEntity.hasView && playerEntity.hasSizeIncreased && !playerEntity.isDead && playerEntity.hasGrounded &&
                   (!playerEntity.hasJumping || (playerEntity.hasJumping) && playerEntity.jumping.Quantity <= 0);
        }
    }
}
