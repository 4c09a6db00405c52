/*
 * Shows a three-star stamina meter, but only on stamina missions. Update polls each frame until
 * the game world exists, then Init runs once. On a stamina mission, Init shows the container,
 * registers a listener entity and places the stars along the bar between the 0% and 100% markers.
 * It then draws the stars as if stamina were full. On any other mission the object switches itself
 * off. Each later mission update switches stars on or off from the new stamina value.
 */
using DG.Tweening;
using Selrolor.MinisRun;
using QuickUnityXrayEditorTools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MissionStaminaHUD : BaseUI, IMissionUpdateListener {
  [SerializeField]
  GameObject container;
  [SerializeField]
  GameObject star1;
  [SerializeField]
  GameObject star2;
  [SerializeField]
  GameObject star3;
  [SerializeField]
  GameObject stamina0;
  [SerializeField]
  GameObject stamina100;

  const int maxStaminaPercent = 100;
  bool isInitialized;


  /// <summary>
  /// isInitialized is set at the top of Init, so this check lets Init run once, on the first frame
  /// where the world exists.
  /// </summary>
  void Update() {
    if (!isInitialized && Contexts.sharedInstance.game.hasWorld) {
      Init();
    }
  }

  private void Init() {
    isInitialized = true;

    var context = Contexts.sharedInstance.game;
    var world = context.worldEntity;
    if (world.hasMissionType && world.missionType.Type == MissionType.Have_Stamina) {
      container.SetActive(true);

      context.CreateEntity().AddMissionUpdateListener(this);
      PositionStars(world.missionThresholds.FirstStar, world.missionThresholds.SecondStar, world.missionThresholds.ThirdStar);
      OnMissionUpdate(maxStaminaPercent, world.missionThresholds.FirstStar, world.missionThresholds.SecondStar, world.missionThresholds.ThirdStar);
    } else {
      // Deactivating the GameObject also stops Update, so the HUD does no more work on non-stamina
      // missions.
      gameObject.SetActive(false);
    }
  }

  private void PositionStars(int firstStar, int secondStar, int thirdStar) {
    float left = stamina0.GetComponent<RectTransform>().localPosition.x;
    float right = stamina100.GetComponent<RectTransform>().localPosition.x;
    Vector3 posStar1 = star1.transform.parent.GetComponent<RectTransform>().localPosition;
    Vector3 posStar2 = star2.transform.parent.GetComponent<RectTransform>().localPosition;
    Vector3 posStar3 = star3.transform.parent.GetComponent<RectTransform>().localPosition;
    posStar1.x = left;
    // A star's x is its threshold's share of the distance between the 0% and 100% markers. For
    // example, left -100, right 100 and secondStar 60 give 200 * 60 / 100 - 100 = 20. The first
    // star always sits on the left marker, whatever FirstStar is.
    posStar2.x = (right - left) * secondStar / maxStaminaPercent + left;
    posStar3.x = (right - left) * thirdStar / maxStaminaPercent + left;
    star1.transform.parent.GetComponent<RectTransform>().localPosition = posStar1;
    star2.transform.parent.GetComponent<RectTransform>().localPosition = posStar2;
    star3.transform.parent.GetComponent<RectTransform>().localPosition = posStar3;
  }

  public void OnMissionUpdate(int value, int firstThreshold, int secondThreshold, int thirdThreshold) {
    // Star 1 is lit for any positive value, and stars 2 and 3 once the value reaches their
    // thresholds. With thresholds 30/60/90 and value 60, stars 1 and 2 are lit and star 3 is not.
    star1.SetActive(value > 0);
    star2.SetActive(value >= secondThreshold);
    star3.SetActive(value >= thirdThreshold);
  }
}
