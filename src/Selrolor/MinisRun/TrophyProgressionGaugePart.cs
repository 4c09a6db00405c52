/*
 * Progress gauge that shows "current/required" as text and as a fill. Animate tweens both to a new
 * amount over one second, ignoring time scale, and calls the callback when the fill tween
 * completes.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class TrophyProgressionGaugePart
  {
    private const string PROGRESS_FORMAT = "{0}/{1}";
    [SerializeField]
    private Image gaugeImage;
    [SerializeField]
    private TextMeshProUGUI progressText;
    private int currentAmount;
    private int requiredAmount;

    public void Setup(int currentAmount, int requiredAmount)
    {
      this.currentAmount = currentAmount;
      this.requiredAmount = requiredAmount;
      ((TMP_Text) this.progressText).text = string.Format("{0}/{1}", (object) NumbersHelper.GetNumberSplitedBySpaces(currentAmount), (object) NumbersHelper.GetNumberSplitedBySpaces(requiredAmount));
      // E.g. 40 of 100 gives a fill of 0.4.
      this.gaugeImage.fillAmount = (float) currentAmount / (float) requiredAmount;
    }

    public void Animate(int newAmount, Action callback)
    {
      // Starts from the amount given to the last Setup.
      int animationAmount = this.currentAmount;
      DOTween.To((DOSetter<float>) (x =>
      {
        // Truncates the tweened float, so the text shows whole numbers.
        animationAmount = (int) x;
        ((TMP_Text) this.progressText).text = string.Format("{0}/{1}", (object) NumbersHelper.GetNumberSplitedBySpaces(animationAmount), (object) NumbersHelper.GetNumberSplitedBySpaces(this.requiredAmount));
      }), (float) this.currentAmount, (float) newAmount, 1f).SetUpdate<Tweener>(true);
      float endValue = (float) newAmount / (float) this.requiredAmount;
      // The callback must be non-null. E.g. a new amount of 70 of 100 moves the fill from 0.4 to
      // 0.7.
      DOTween.To((DOSetter<float>) (x => this.gaugeImage.fillAmount = x), this.gaugeImage.fillAmount, endValue, 1f).SetUpdate<Tweener>(true).OnComplete<Tweener>((TweenCallback) (() => callback()));
      ShortcutExtensions.DOPunchScale(((TMP_Text) this.progressText).transform.parent, new Vector3(0.2f, 0.2f, 0.2f), 1f, 10, 1f).SetUpdate<Tweener>(true);
    }
  }
}
