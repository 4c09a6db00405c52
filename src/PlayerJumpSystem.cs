/*
 * Each frame turns a buffered jump or touch-down input into a jump impulse on the player's
 * Rigidbody2D, counting jumps in the Jumping component. A chain of guards skips the frame in
 * several cases: the player is missing, angry-running, flying, jumping without force, viewless or
 * dead, out of jumps, sliding, or in an unperformed slide tutorial step. Each jump consumes the
 * input's Buffer and creates an InputJumpPerformed input entity. PlayerJumpStopSystem removes
 * Jumping on landing, which restores the allowance; PlayerSlideSystem can push the count past the
 * limit to block jumps.
 */
using Entitas;
using UnityEngine;

public sealed class PlayerJumpSystem : IExecuteSystem
{
    private readonly GameContext _gameContext;
    private readonly InputContext _inputContext;
    private readonly IGroup<InputEntity> _jumpInputs;
    private readonly IGroup<InputEntity> _slideInputs;
    private readonly IGroup<GameEntity> _tutorialPerformedGroup;

    public PlayerJumpSystem(Contexts contexts)
    {
        _gameContext = contexts.game;
        _inputContext = contexts.input;
        _jumpInputs = _inputContext.GetGroup (InputMatcher.AnyOf (InputMatcher.InputJump, InputMatcher.TouchDown));
        _slideInputs = _inputContext.GetGroup (InputMatcher.AnyOf (InputMatcher.InputSlide, InputMatcher.InputSlideStart));
        _tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);
    }

    public void Execute()
    {
        var player = _gameContext.playerEntity;
        
        if (player == null)
            return;
        
        if(player.isAngryRun)
            return;
        
        if(player.isFlying)
            return;
        
        if(player.isJumpWithNoForce)
            return;

        if (!player.hasView || player.isDead) {
            // Player's view is not available. There is no `view` component in the `player` entity.
            return;
        }

        // With JumpsQuantity 2, a second jump sets Quantity to 2 and further jumps are refused
        // until Jumping is removed.
        if (player.hasJumping && (player.jumping.Quantity >= SettingsService.SettingsSO.JumpsQuantity)) { // Player has already done max jumps.
            return;
        }

        // Any slide or slide-start input present this frame suppresses jumping.
        if (_slideInputs.GetEntities().Length > 0) {
            return;
        }

        if (IsPlayingSlideTutorial()) {
            return;
        }
        
        // Only inputs still carrying a Buffer are used; the first input without one ends the loop,
        // so later inputs in the same frame are not handled.
        foreach (var input in _jumpInputs.GetEntities()) {
            if (!input.hasBuffer) {
                return;
            }
            
            // Removing the buffer marks the input as consumed, so the same entity cannot trigger a
            // second jump next frame.
            input.RemoveBuffer ();
            InputPerformed ();
            Jump (player);
        }
    }
    
    private bool IsPlayingSlideTutorial() {
        var player = _gameContext.playerEntity;
        return player.hasTutorialPlayStep && player.tutorialPlayStep.Step == TutorialStep.Slide && !HasSlideTutorialBeenPerformed();
    }

    private bool HasSlideTutorialBeenPerformed() {
        // True once any TutorialPerformed entity records the Slide step.
        foreach(var e in _tutorialPerformedGroup.GetEntities()) {
            if (e.tutorialPerformed.Step == TutorialStep.Slide) {
                return true;
            }
        }

        return false;
    }
    
    private void InputPerformed() {
        var input = _inputContext.CreateEntity ();
        input.isInput = true;
        input.isInputJumpPerformed = true;
    }
    
    /// <summary>
    ///This method makes a jump by adding the jump force to the player's rigidbody,
    ///increases the jump counter by one and controls the animations
    /// </summary>
    void Jump(GameEntity player) {

        GameObject playerGameObject = player.view.gameObject;

        // The first jump goes from no component (0) to 1.
        int jumpQuantity = player.hasJumping ? player.jumping.Quantity : 0;
        player.ReplaceJumping (++jumpQuantity);

        float jumpForce = SettingsService.SettingsSO.JumpForce;
        Rigidbody2D playerRigidbody = player.viewLinkRigidbody2D.Component;
        // Both velocity axes are scaled to 37% and negative parts dropped before the impulse, e.g.
        // (10, -4) becomes (3.7, 0), so downward speed is not carried into the jump.
        playerRigidbody.velocity = new Vector2(Mathf.Max(playerRigidbody.velocity.x * 0.37f, 0), Mathf.Max(playerRigidbody.velocity.y * 0.37f, 0));

        playerRigidbody.AddForce(playerGameObject.transform.up * jumpForce, ForceMode2D.Impulse);

        Animator animator = player.viewLinkAnimator.Component;
        animator.SetBool("Jump", true);
        // DoubleJump is set for any jump after the first.
        animator.SetBool("DoubleJump", player.jumping.Quantity > 1);
        // Rounding a random value between 0 and 1 picks JumpAnim 0 or 1.
        animator.SetFloat("JumpAnim", Mathf.Round(Random.Range(0f, 1f)));
    }
}
