/*
 * When the player gets the Dead flag, its movement state is reset and a death animation plays
 * while the body slides along x. The camera stops first, and the sliding flag and animator
 * movement parameters are cleared. A DOTween move then carries the body by the configured
 * distance. DeadBodyPosition is set at once to the slide target and then follows the body on every
 * tween update and at the end. On completion, DyingAnimFinished is set, and the restore, relay and
 * finalize systems react to that flag.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // Play player death animation and move his body to left side of screen behind back screen point
  public class PlayerDieAnimSystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly InputContext inputContext;

    public PlayerDieAnimSystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      inputContext = contexts.input;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.Dead);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      GameObject go = player.view.gameObject;
      Animator playerAnimator = player.viewLinkAnimator.Component;

      SettingsRestoreSO settingsRestore = SettingsService.GetSetting<SettingsRestoreSO>();

      // Target x is the current x plus the slide distance, e.g. x 3 with DistanceToSlideDeath 5
      // gives 8.
      float deadPosX = go.transform.position.x + settingsRestore.DistanceToSlideDeath;
      // The slide lasts longer or shorter depending on whether an ability run is active at the
      // moment of death.
      float anim_Length = gameContext.playerEntity.isAbilityRun ? settingsRestore.DyingAnimLength_Ability : settingsRestore.DyingAnimLength_Normal;
      
      player.isCameraStop = true;
      StopMovementAnimations(playerAnimator);
      RemoveVisualEffects(player);
      playerAnimator.SetTrigger("Die");
      // Rounding a random value in [0, 1] yields 0 or 1, e.g. 0.3 gives 0 and 0.7 gives 1, so the
      // animator receives one of two values.
      playerAnimator.SetFloat("DeathAnim", Mathf.Round(Random.Range(0, 1f)));
      // player relies on this point to restore game
      gameContext.playerEntity.ReplaceDeadBodyPosition
      (
        go.transform.position + new Vector3(settingsRestore.DistanceToSlideDeath, 0)
      );

      // OnUpdate keeps DeadBodyPosition in step with the moving body; OnComplete fires once at the
      // end and raises the finished flag.
      go.transform
        .DOMoveX(deadPosX, anim_Length)
        .OnComplete(() => TriggerAnimationFinished(go.transform))
        .OnUpdate(() => AdjustBodyPosition(go.transform));
    }

    private void StopMovementAnimations(Animator playerAnimator)
    {
      gameContext.playerEntity.isSliding = false;

      // This input entity is picked up by PlayerFlyDownStopSystem, which clears the Slide animator
      // bool.
      InputEntity inputEntity = inputContext.CreateEntity();
      inputEntity.isInput = true;
      inputEntity.isInputSlideStop = true;

      playerAnimator.SetBool("Slide", false);
      playerAnimator.SetBool("Jump", false);
      playerAnimator.SetBool("DoubleJump", false);
      playerAnimator.SetFloat("SpecialRun", 0);
    }

    private void RemoveVisualEffects(GameEntity entity)
    {
      // Blinking is removed only when present, since there may be none at the moment of death.
      if (entity.hasPlayerBlinking)
        entity.RemovePlayerBlinking();
    }

    private void TriggerAnimationFinished(Transform playerTransform)
    {
      // Setting this flag is the trigger for every system collecting DyingAnimFinished, so the
      // post-death decision starts here.
      gameContext.playerEntity.isDyingAnimFinished = true;
      AdjustBodyPosition(playerTransform);
    }

    private void AdjustBodyPosition(Transform playerTransform)
    {
      // Once another system removes DeadBodyPosition, later tween callbacks stop writing it.
      if (gameContext.playerEntity.hasDeadBodyPosition)
        gameContext.playerEntity.ReplaceDeadBodyPosition(playerTransform.position);
    }
  }
}
