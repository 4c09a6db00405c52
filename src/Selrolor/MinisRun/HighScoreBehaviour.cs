/*
 * Plays the high-score entry animation when a display event arrives on a listener entity in the UI
 * context. When the text transition effect reports completion, it waits fadeOutDelay seconds (2 by
 * default) and then plays the exit state.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class HighScoreBehaviour : MonoBehaviour, IDisplayHighScoreListener
    {
        [SerializeField] private Animator highScoreAnimator;
        [SerializeField] private TextTransitionEffect highScoreTextAnimator;
        [SerializeField] private float fadeOutDelay = 2f;

        void Start()
        {
            var ui = Contexts.sharedInstance.uI;

            var e = ui.CreateEntity();
            e.AddDisplayHighScoreListener(this);
        }

        void OnEnable()
        {
            if (highScoreTextAnimator != null)
            {
                // The handler is added on each enable.
                highScoreTextAnimator.OnComplete += OnHighScoreAnimated;
            }
        }

        void OnHighScoreAnimated()
        {
            DOVirtual.DelayedCall(fadeOutDelay, () =>
            {
                highScoreAnimator.Play("HighScoreExitAnimation");
            });
        }

        public void OnDisplayHighScore(UIEntity entity)
        {
            highScoreAnimator.Play("HighScoreAnimation");
        }
    }
}
