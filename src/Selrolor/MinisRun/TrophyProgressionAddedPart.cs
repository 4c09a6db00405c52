/*
 * Shows the amount just added to trophy progress as a "+N" text that pops in and then fades out;
 * Setup hides it again.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class TrophyProgressionAddedPart
  {
    [SerializeField]
    private TextMeshProUGUI addedAmountText;

    public void Setup()
    {
      ((Component) this.addedAmountText).gameObject.SetActive(false);
    }

    public void Animate(int amount)
    {
      ((Component) this.addedAmountText).gameObject.SetActive(true);
      ((TMP_Text) this.addedAmountText).transform.localScale = Vector3.zero;
      // Pops in after 0.2 s over 0.5 s; the 3 s fade starts after 1 s, and both ignore time scale.
      ShortcutExtensions.DOScale(((TMP_Text) this.addedAmountText).transform, 1f, 0.5f).SetDelay<Tweener>(0.2f).SetEase<Tweener>(Ease.OutBack).SetUpdate<Tweener>(true);
      ShortcutExtensions46.DOFade((Graphic) this.addedAmountText, 0.0f, 3f).SetDelay<Tweener>(1f).SetUpdate<Tweener>(true);
      ((TMP_Text) this.addedAmountText).text = string.Format("+{0}", (object) NumbersHelper.GetNumberSplitedBySpaces(amount));
    }
  }
}
