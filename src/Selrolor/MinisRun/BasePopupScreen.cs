/*
 * Popup dialog that fades a background group in and scales and fades a content group in when
 * shown, reversing both when hidden, with every tween ignoring time scale. Hiding defers the base
 * hide until the background fade-out completes. A show during that fade kills the fade without
 * completing it, so the deferred hide is dropped. Without both groups assigned, visibility changes
 * happen at once with no animation.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  public abstract class BasePopupScreen : BaseDialog
  {
    [Header("Base Popup Screen")]
    [SerializeField]
    protected CanvasGroup BgGroup;
    [SerializeField]
    protected CanvasGroup ContentGroup;
    private Tweener fadeTweener;
    [SerializeField]
    protected float BgFadeDuration = 0.25f;
    [SerializeField]
    protected float ContentScaleDuration = 0.3f;

    /// <summary>
    /// Starts with an empty background and zero-scale content so the first open animates from
    /// nothing.
    /// </summary>
    protected override void Setup()
    {
      base.Setup();
      this.fadeTweener = (Tweener) null;
      if ((UnityEngine.Object) this.BgGroup != (UnityEngine.Object) null)
        this.BgGroup.alpha = 0.0f;
      if (!((UnityEngine.Object) this.ContentGroup != (UnityEngine.Object) null))
        return;
      this.ContentGroup.transform.localScale = Vector3.zero;
    }

    public override void SetVisible(bool visible)
    {
      if (visible)
      {
        base.SetVisible(visible);
        if ((UnityEngine.Object) this.BgGroup != (UnityEngine.Object) null && (UnityEngine.Object) this.ContentGroup != (UnityEngine.Object) null)
        {
          this.BgGroup.interactable = true;
          this.ContentGroup.alpha = 0.0f;
          this.ContentGroup.transform.localScale = Vector3.one;
          this.ContentGroup.interactable = true;
          this.OpenAnim();
        }
      }
      else
      {
        if ((UnityEngine.Object) this.BgGroup != (UnityEngine.Object) null && (UnityEngine.Object) this.ContentGroup != (UnityEngine.Object) null)
        {
          this.BgGroup.interactable = false;
          this.ContentGroup.interactable = false;
          // Interaction is disabled at once, but the object stays visible until the fade-out's
          // completion callback calls base.SetVisible(false).
          this.CloseAnim((System.Action) (() => base.SetVisible(visible)));
        }
        else
          base.SetVisible(visible);
        this.IsClickable = false;
      }
    }

    private void OpenAnim()
    {
      if (this.fadeTweener != null)
        this.fadeTweener.Kill(false);
      // Scales duration by the alpha still to go, keeping fade speed constant when reopening
      // mid-fade; e.g. 0.25 s from alpha 0.4 gives 0.15 s.
      float duration = this.BgFadeDuration * (1f - this.BgGroup.alpha);
      this.fadeTweener = ShortcutExtensions46.DOFade(this.BgGroup, 1f, duration).SetUpdate<Tweener>(true);
      this.ContentGroup.alpha = 0.0f;
      // Content fades in slightly faster than it scales, e.g. 0.2 s against 0.3 s.
      ShortcutExtensions46.DOFade(this.ContentGroup, 1f, this.ContentScaleDuration - 0.1f).SetUpdate<Tweener>(true);
      this.ContentGroup.transform.localScale = new Vector3(0.5f, 0.5f, 0.7f);
      ShortcutExtensions.DOScale(this.ContentGroup.transform, 1f, this.ContentScaleDuration).SetUpdate<Tweener>(true).SetEase<Tweener>(Ease.OutBack);
    }

    private void CloseAnim(System.Action callback)
    {
      if (this.fadeTweener != null)
        this.fadeTweener.Kill(false);
      // E.g. 0.25 s at alpha 1 fades in 0.25 s; at alpha 0 the fade takes no time before the
      // callback runs.
      this.fadeTweener = ShortcutExtensions46.DOFade(this.BgGroup, 0.0f, this.BgFadeDuration * this.BgGroup.alpha).SetUpdate<Tweener>(true).OnComplete<Tweener>((TweenCallback) (() =>
      {
        this.fadeTweener = (Tweener) null;
        if (callback == null)
          return;
        callback();
      }));
      ShortcutExtensions.DOScale(this.ContentGroup.transform, 0.5f, this.ContentScaleDuration / 2f).SetUpdate<Tweener>(true);
      ShortcutExtensions46.DOFade(this.ContentGroup, 0.0f, this.ContentScaleDuration / 2f).SetUpdate<Tweener>(true);
    }
  }
}
