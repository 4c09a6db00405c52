using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  /// <summary>
  /// While the surfer power runs, sizes the player's main trigger collider for the surfer's pose:
  /// the slide values while the dive pose (the animator's Slide) is on, the default values
  /// otherwise. The collider gets its own size and offset back when the power ends.
  /// </summary>
  public class PlayerAbilitySurferColliderModifierSystem : IExecuteSystem
  {
    private readonly GameContext gameContext;

    private BoxCollider2D modifiedCollider;
    private Vector2 originalSize;
    private Vector2 originalOffset;

    public PlayerAbilitySurferColliderModifierSystem(Contexts contexts)
    {
      gameContext = contexts.game;
    }

    public void Execute()
    {
      GameEntity player = gameContext.playerEntity;
      if (player == null || !player.hasAbilitySurfer || !player.isAbilityRun ||
          !player.hasMainTriggerCollider || !player.hasViewLinkAnimator)
      {
        RestoreCollider();
        return;
      }

      BoxCollider2D collider = player.mainTriggerCollider.Collider as BoxCollider2D;
      if (collider == null)
        return;

      if (collider != modifiedCollider)
      {
        RestoreCollider();
        modifiedCollider = collider;
        originalSize = collider.size;
        originalOffset = collider.offset;
      }

      AbilitiesSettingsSO.SurferSettings settings = SettingsService.GetSetting<AbilitiesSettingsSO>().Surfer;
      bool slidePose = player.viewLinkAnimator.Component.GetBool("Slide");
      collider.size = slidePose ? settings.SlideAnimationColliderSize : settings.DefaultAnimationColliderSize;
      collider.offset = slidePose ? settings.SlideColliderOffset : settings.DefaultColliderOffset;
    }

    private void RestoreCollider()
    {
      if (modifiedCollider == null)
        return;

      modifiedCollider.size = originalSize;
      modifiedCollider.offset = originalOffset;
      modifiedCollider = null;
    }
  }
}
