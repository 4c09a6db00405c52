/*
 * When the world entity is flagged as an endless high score, plays the high score animation and,
 * 0.2 s later, curves the text; otherwise it does nothing.
 */
using DG.Tweening;
using TMPro.Examples;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WinScreenHighScore : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        [SerializeField] private SkewTextExample skewText;

        public void ShowHighScore()
        {
            GameEntity missionsEntity = Contexts.sharedInstance.game.worldEntity;
            if (missionsEntity != null && missionsEntity.isEndlessHighScore)
            {
                animator.Play("ResultScreenHighScore");
                // The text curves after the animation has started.
                DOVirtual.DelayedCall(0.2f, () => skewText.CurveText());
            }
        }
    }
}
