/*
 * Reacts to new input entities flagged InputSlideStop or InputJump by ending the player's slide:
 * it clears Sliding and the animator's Slide flag and restores the collider size for flying or
 * normal movement. Nothing happens during an unperformed Slide tutorial step, or when a jump
 * arrives while a slide input is still held. PlayerChangeColliderSystem applies the collider
 * change to the physics collider.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public sealed class PlayerSlideStopSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _tutorialPerformedGroup;
        private readonly IGroup<InputEntity> _inputSlideGroup;
        
        public PlayerSlideStopSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);
            _inputSlideGroup = contexts.input.GetGroup(InputMatcher.InputSlide);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Every new Input entity is collected; the filter narrows to stop and jump inputs.
            return context.CreateCollector(InputMatcher.Input);
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isInputSlideStop || entity.isInputJump;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            var player = _gameContext.playerEntity;
            
            if(IsPlayingSlideTutorial()) {
                return;
            }

            // A jump input that arrives while a slide is held keeps the slide going.
            if (IsUserTryingToJumpDuringSlide(entities))
            {
                return;
            }

            if(!player.hasView)
                return;
            
            player.isSliding = false;

            Animator animator = player.viewLinkAnimator.Component;

            if (animator != null)
            {
                animator.SetBool ("Slide", false);
            }

            // Flying uses ColliderFlying and anything else ColliderNormal, so ending a slide
            // mid-flight keeps the flying size.
            Vector2 playerColliderSize = _gameContext.playerEntity.isFlying ? SettingsService.SettingsSO.ColliderFlying : SettingsService.SettingsSO.ColliderNormal;
            player.ReplaceColliderSize(playerColliderSize.x, playerColliderSize.y);
        }

        private bool IsPlayingSlideTutorial() {
            var player = _gameContext.playerEntity;
            return player.hasTutorialPlayStep && player.tutorialPlayStep.Step == TutorialStep.Slide 
                                              && !HasSlideTutorialBeenPerformed();
        }

        private bool HasSlideTutorialBeenPerformed() {
            foreach(var e in _tutorialPerformedGroup.GetEntities()) {
                if (e.tutorialPerformed.Step == TutorialStep.Slide) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only the first jump input in the batch decides the result.
        /// </summary>
        private bool IsUserTryingToJumpDuringSlide(List<InputEntity> entities)
        {
            foreach (var entity in entities)
            {
                if (entity.isInputJump)
                {
                    //If user swiped up but wasn't sliding at that time, his gesture is still a jump
                    return _inputSlideGroup.count > 0;
                }
            }

            return false;
        }
    }
}
