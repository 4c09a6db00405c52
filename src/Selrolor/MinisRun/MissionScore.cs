/*
 * Runs a score counter that exists only in endless-run gameplay; in any other gameplay type Start
 * deactivates the object. Start registers it as a score listener on a new game entity, makes it
 * invisible by zeroing the canvas group alpha, and sets the text to "0". Visibility is then driven
 * from outside through ShowUp, Hide and ShowWithoutAnimation, which only change alpha, with ShowUp
 * adding a pop-in.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class MissionScore : MonoBehaviour, IScoreListener {
        
        [SerializeField]
        TextMeshProUGUI numberText;
        
        [SerializeField]
        CanvasGroup cg;
    
        void Start() {
            if (SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun) {
                Contexts.sharedInstance.game.CreateEntity().AddScoreListener(this);
                cg.alpha = 0;
                SetInitialTexts();
            } 
            else {
                gameObject.SetActive(false);
            }
        }
        
        public void ScoreChanged(int score) {
            // Score events can arrive after the text component is gone, so a missing reference is
            // ignored rather than throwing.
            if (null == numberText) {
                return;
            }
            
            if (score == 0) {
                SetInitialTexts();
            } else {
                numberText.text = NumbersHelper.GetNumberSplitedBySpaces(score);
            }
        }

        public void ShowUp(float delay) {
            cg.alpha = 1;
            // From() turns this into a tween from scale 0 to the current scale, starting after the
            // delay and overshooting slightly with OutBack.
            transform.DOScale(0, .5f)
                .SetEase(Ease.OutBack)
                .From()
                .SetDelay(delay);
        }

        public void Hide() {
            cg.alpha = 0;
        }

        public void ShowWithoutAnimation() {
            cg.alpha = 1;
        }

        private void SetInitialTexts() {
            numberText.text = "0";
        }
    }
}
