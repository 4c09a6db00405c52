/*
 * Drives a score interstitial that slides its content in and then either hands the MissionScore
 * over to the HUD or shows the score alone. Start parks the content at y 500 and hides the score.
 * ShowWithPopup moves the score to the origin point enlarged and slides the content down to -170.
 * Next, HidePopupAndMoveScore flies the score to the destination while shrinking the content.
 * ShowOnlyScore instead pops the score in and turns this object off.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class ScoreInterstitial : MonoBehaviour {
        
        [SerializeField]
        RectTransform contentHolder;
        
        [SerializeField]
        Transform destination;
        
        [SerializeField]
        Transform origin;

        public MissionScore MissionScore;
        
        [SerializeField, Header(@"Pulsating")]
        Material pulsatingMaterial;

        [SerializeField]
        Image background;
        
        // Use this for initialization
        void Start() {
            contentHolder.anchoredPosition = new Vector2(0,500);
            MissionScore.Hide();
        }

        public void ShowWithPopup() {
            var gameEntity = Contexts.sharedInstance.game.worldEntity;
            // Reparenting to the origin's parent takes the score out of its old layout before it
            // is placed at the origin's world position.
            MissionScore.transform.SetParent(origin.parent);
            MissionScore.transform.position = origin.position;
            // Shown at 1.35 scale; the flight later scales it back to 1.
            MissionScore.transform.localScale = 1.35f*Vector2.one;
            MissionScore.ShowWithoutAnimation();
            contentHolder.DOAnchorPosY(-170f, .5f).SetEase(Ease.OutBack);
        }
        
        public void ShowOnlyScore() {           
            MissionScore.ShowUp(0);
            gameObject.SetActive(false);
        }

        public void HidePopupAndMoveScore() {
            PlayFlyingAnimation();
            contentHolder.DOScale(0, .5f);
        }

        public void Pulsate() {
            background.material = pulsatingMaterial;
            // Each call adds another PassUnscaledTimeToShader component to the background and
            // points it at that Image.
            var passTime = background.gameObject.AddComponent<PassUnscaledTimeToShader>();
            passTime.Image = background;
        }
        
        private void PlayFlyingAnimation() {
            // With no destination the score stays at the origin, still enlarged, while the content
            // shrinks anyway.
            if (null == destination) {
                return;
            }
            // DOMove works in world space, so the score reaches the destination however the new
            // parent is placed.
            MissionScore.transform.SetParent(destination);
            var settings = SettingsService.GetSetting<SettingsIngameHUDSO>();
            // The move covers delay plus duration while the scale starts at the delay, so both end
            // together: delay 0.2 and duration 0.5 give a move from 0 to 0.7 and a scale from 0.2
            // to 0.7.
            var flyingAnimationLength = settings.MissionGoalMoveAnimationDelay +
                                        settings.MissionGoalAnimationMoveAnimationDuration;

            var seq = DOTween.Sequence()
                .Append(MissionScore.transform.DOMove(destination.position, flyingAnimationLength)
                    .SetEase(settings.MissionGoalMoveAnimationCurve))
                .Insert(settings.MissionGoalMoveAnimationDelay, MissionScore.transform
                    .DOScale(1, settings.MissionGoalAnimationMoveAnimationDuration)
                    .SetEase(settings.MissionGoalScaleAnimationCurve));
        }
    }
}
