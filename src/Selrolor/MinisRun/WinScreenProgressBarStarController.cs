/*
 * Represents one star marker on the goal progress bar, which shows its goal value in the text and
 * its shadow and toggles the full-star image. isReached makes SetReached and SetNotReached take
 * effect only on an actual change, so calling them every frame replays nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class WinScreenProgressBarStarController : MonoBehaviour
    {
        private const string REACHED_ANIMATION = "starReached";
        
        [SerializeField] private Animator starAnimator;
        [SerializeField] private CanvasParticleEmitter particle;
        
        [SerializeField] private TextMeshProUGUI goalText, goalTextShadow;
        [SerializeField] private Image fullStarImage;

        private bool isReached;
        
        public void Init(int goalValue)
        {
            goalText.text = goalTextShadow.text = goalValue.ToString();
        }

        public void SetReached()
        {
            if(isReached)
                return;
            
            isReached = true;
            fullStarImage.enabled = true;
            // Layer 0 restarts at normalized time 0, so the reach animation always plays from its
            // start.
            starAnimator.Play(REACHED_ANIMATION, 0, 0f);
        }

        public void SetNotReached()
        {
            if(!isReached)
                return;
            
            isReached = false;
            // Unreaching only hides the full star; it leaves the animator as it is.
            fullStarImage.enabled = false;
        }

        public void ShowParticleEffect()
        {
            particle.StartEmitter();
        }
    }
}
