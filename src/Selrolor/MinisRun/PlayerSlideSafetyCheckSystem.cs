/*
 * Each frame, if the animator still shows Slide while no InputSlide entity exists, creates a
 * buffered InputSlideStop input so PlayerSlideStopSystem ends the slide. The check is skipped for
 * a missing, dead or viewless player, a missing or paused world, and whenever the tutorial step is
 * Slide.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerSlideSafetyCheckSystem : IExecuteSystem {

        private readonly GameContext gameContext;
        private readonly InputContext inputContext;
        private readonly IGroup<InputEntity> inputSlideGroup;
        
        public PlayerSlideSafetyCheckSystem(Contexts contexts) {
            gameContext = contexts.game;
            inputContext = contexts.input;
            inputSlideGroup = contexts.input.GetGroup(InputMatcher.InputSlide);
        }

        public void Execute() {

            GameEntity player = gameContext.playerEntity;
            GameEntity world = gameContext.worldEntity;

            if (player == null) {
                return;
            }

            if (player.isDead) {
                return;
            }

            if (!player.hasView) {
                // Player's view is not available. There is no `view` component in the `player` entity.
                return;
            }

            if (world == null) {
                return;
            }

            if (world.isPaused) {
                return;
            }

            // Unlike the jump and slide-stop systems, this skips the whole Slide tutorial step,
            // performed or not.
            if (IsPlayingSlideTutorial()) {
                return;
            }

            Animator animator = player.viewLinkAnimator.Component;

            bool slidingAnimation = animator.GetBool("Slide");
            // A slide counts as held only while some InputSlide entity exists.
            bool slidingInput = inputSlideGroup.count > 0;

            // The stop input is created again each frame until the animator's Slide flag is
            // cleared.
            if (slidingAnimation && !slidingInput) {
                StopSlidingIfNeeded ();
            }
        }
        
        private void StopSlidingIfNeeded() {
            Debug.LogWarning("Slide safety check stoped sliding");

            var input = inputContext.CreateEntity ();
            input.isInput = true;
            input.isInputSlideStop = true;
            // A zero Buffer is attached with the stop input.
            input.AddBuffer (0f);
        }

        private bool IsPlayingSlideTutorial() {
            var player = gameContext.playerEntity;
            return player.hasTutorialPlayStep && player.tutorialPlayStep.Step == TutorialStep.Slide;
        }
    }
}
