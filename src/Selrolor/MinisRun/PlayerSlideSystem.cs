/*
 * Reacts to InputSlide entities for a live player with a view who is not angry-running or flying:
 * sets Sliding, turns on the Slide animation and switches to the slide collider size. When a slide
 * begins (the animator's Slide was off), it flags a new input entity as InputSlideStart; if the
 * player is mid-jump, it also drives them down. The jump count set there keeps PlayerJumpSystem
 * from jumping until landing removes Jumping.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public sealed class PlayerSlideSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;
        private readonly InputContext inputContext;
        
        public PlayerSlideSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.InputSlide);
        }

        protected override bool Filter(InputEntity entity)
        {
            // Slides are ignored while angry-running or flying.
            return entity.isInputSlide
            && !gameContext.playerEntity.isAngryRun
            && !gameContext.playerEntity.isFlying;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            var player = gameContext.playerEntity;
            
            if(player.isDead)
                return;
            
            if(!gameContext.playerEntity.hasView)
                return;

            GameObject playerGameObject = player.view.gameObject;
            Animator animator = player.viewLinkAnimator.Component;
            Rigidbody2D playerRigidbody = player.viewLinkRigidbody2D.Component;

            player.isSliding = true;
            
            // A new input entity is created on every call but flagged InputSlideStart only on the
            // first frame of a slide; once flagged, it falls in the slide group that blocks
            // PlayerJumpSystem.
            InputEntity slideStart = inputContext.CreateEntity();
            slideStart.isInput = true;
            slideStart.isInputSlideStart = animator.GetBool("Slide") == false;
            
            animator.SetBool ("Slide", true);
            Vector2 slideColliderSize = SettingsService.SettingsSO.ColliderSlide;
            player.ReplaceColliderSize(slideColliderSize.x, slideColliderSize.y);
            
            if (slideStart.isInputSlideStart)
            {
                // A quantity at or below JumpsQuantity means the player is still in the air from a
                // jump.
                if (player.hasJumping && player.jumping.Quantity <= SettingsService.SettingsSO.JumpsQuantity)
                {
                    // Going one past the limit, e.g. 3 for JumpsQuantity 2, makes PlayerJumpSystem
                    // refuse jumps until landing removes Jumping.
                    int newQuantity = SettingsService.SettingsSO.JumpsQuantity + 1;
                    player.ReplaceJumping(newQuantity);
                    float jumpForce = SettingsService.SettingsSO.JumpForce;
                    // Velocity is zeroed so the downward impulse of JumpForce alone sets the fall
                    // speed.
                    playerRigidbody.velocity = Vector2.zero;
                    playerRigidbody.AddForce(-playerGameObject.transform.up * jumpForce, ForceMode2D.Impulse);
                }
            }
        }
    }

}
