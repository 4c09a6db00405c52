/*
 * Shows one star marker on the mission progress bar. The goal value goes into the label and its
 * shadow, the full-star image shows the reached state, and the particles stay off until requested.
 * isReached makes repeated calls do nothing, so the collect animation plays again only after the
 * star is lost and then reached again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
  public class MissionProgressBarStar : MonoBehaviour {
    const string COLLECT_ANIMATION = "starCollect";

    [SerializeField]
    Animator starAnimator;
    [SerializeField]
    CanvasParticleEmitter particle;
    [SerializeField]
    TextMeshProUGUI goalText;
    [SerializeField]
    TextMeshProUGUI goalTextShadow;
    [SerializeField]
    Image fullStarImage;
    bool isReached;
    public void Init(int goalValue) {
      goalText.text = goalTextShadow.text = goalValue.ToString();
      particle.enabled = false;
    }
    public void SetReached() {
      if (isReached) {
        return;
      }
      isReached = true;
      fullStarImage.enabled = true;
      // Restarts the collect animation on layer 0 from normalized time 0, even if it was already
      // playing.
      starAnimator.Play(COLLECT_ANIMATION, 0, 0f);
    }

    public void SetNotReached() {
      if (!isReached) {
        return;
      }
      isReached = false;
      fullStarImage.enabled = false;
    }
    public void ShowParticleEffect() {
      particle.enabled = true;
      particle.StartEmitter();
    }
  }
}
