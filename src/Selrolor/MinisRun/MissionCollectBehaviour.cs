/*
 * Shows a "collected/goal" counter and token icon on every mission type except stamina. The
 * container is hidden in Awake. Update polls until the world exists, and then Init runs once. Init
 * either shows the counter, registers for mission updates, prints the current count and sets the
 * token sprite, or deactivates the object when the mission is stamina or missing. Each update
 * rewrites the label, with the third star threshold as the goal.
 */
using QuickUnityXrayEditorTools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
  public class MissionCollectBehaviour : MonoBehaviour, IMissionUpdateListener {
    [SerializeField]
    GameObject Container;
    [SerializeField]
    Image TokenImage;
    [SerializeField]
    TextMeshProUGUI CounterLabel;

    bool isInitialized;

    private void Awake() {
      Container.SetActive(false);
    }

    private void Update() {
      if (!isInitialized && Contexts.sharedInstance.game.hasWorld) {
        Init();
      }
    }

    public void OnMissionUpdate(int value, int firstThreshold, int secondThreshold, int thirdThreshold) {
      CounterLabel.text = CreateCounterText(value, thirdThreshold);
    }
    private void Init() {
      isInitialized = true;

      var context = Contexts.sharedInstance.game;
      var world = context.worldEntity;

      // A world with no mission type also falls through to deactivation.
      if (world.hasMissionType && world.missionType.Type != MissionType.Have_Stamina) {
        Container.SetActive(true);
        context.CreateEntity().AddMissionUpdateListener(this);
        // Writes the current counter at once, so the label is correct before the first update
        // event.
        OnMissionUpdate(world.missionCounter.Value, world.missionThresholds.FirstStar, world.missionThresholds.SecondStar, world.missionThresholds.ThirdStar);
        SelectImage(world);
      } else {
        gameObject.SetActive(false);
      }
    }
    private void SelectImage(GameEntity world) {
      if (world.hasMissionSprite) {
        TokenImage.gameObject.SetActive(true);
        TokenImage.sprite = world.missionSprite.Sprite;
        TokenImage.transform.localScale = Vector3.one * world.missionSprite.Size;
      } else {
        TokenImage.gameObject.SetActive(false);
      }
    }
    private string CreateCounterText(int collectedTokens, int maxNumberOfTokens) {
      // The collected count is clamped to the goal, so 12 tokens against a goal of 10 reads
      // "10/10".
      return Mathf.Min(collectedTokens, maxNumberOfTokens) + "/" + maxNumberOfTokens;
    }

  }
}
