/*
 * Shows the trophy level number: Setup hides it, and Animate reveals it with a punch scale.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class TrophyProgressionTrophyPart
  {
    [SerializeField]
    public RectTransform FlyEndPoint;
    [SerializeField]
    private TextMeshProUGUI levelText;

    /// <summary>
    /// Displays level + 1, so level 0 shows "1".
    /// </summary>
    public void Setup(int level)
    {
      ((TMP_Text) this.levelText).text = (level + 1).ToString();
      ((Component) this.levelText).gameObject.SetActive(false);
    }

    public void Animate()
    {
      ((Component) this.levelText).gameObject.SetActive(true);
      // Punches the text's parent, ignoring time scale.
      ShortcutExtensions.DOPunchScale(((TMP_Text) this.levelText).transform.parent, new Vector3(0.2f, 0.2f, 0.2f), 1f, 10, 1f).SetUpdate<Tweener>(true);
    }
  }
}
