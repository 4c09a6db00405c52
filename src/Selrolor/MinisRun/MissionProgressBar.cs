/*
 * Draws mission progress as a fill bar with three star markers, and can morph the bar into a
 * chest. Start registers mission-update and level-finished listeners. If the world has thresholds,
 * Start reads the minimum fill, builds the stars and sets the goal icon; otherwise it deactivates
 * the bar. Mission updates tween the fill to minFillAmount plus the nonlinear fill from
 * progressBarFactor and mark each star reached or not. minFillAmount is taken out of each
 * threshold fill when the stars are built and added back on every fill update.
 */
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using QuickUnityXrayEditorTools;
using UnityEngine;
using UnityEngine.UI;


namespace Selrolor.MinisRun {
  public class MissionProgressBar : MonoBehaviour, IMissionUpdateListener, ILevelFinishedListener {
    const float minPosition = 52;
    [SerializeField]
    RectTransform barHolder;
    [SerializeField]
    RectTransform bar;
    [SerializeField]
    CanvasGroup canvasGroup;
    [SerializeField]
    MissionProgressBarStar starPrefab;
    [SerializeField]
    RectTransform starsHolder;
    [SerializeField]
    Image fillImage;
    [SerializeField]
    Image goalIconImage;
    public Image GoalIconImage { get { return goalIconImage; } }
    /// <summary>
    /// stars and missionGoals are indexed alike: 0 is the first star, 2 the third.
    /// </summary>
    MissionProgressBarStar[] stars = new MissionProgressBarStar[3];
    int[] missionGoals = new int[3];
    [SerializeField]
    AspectRatioScaleSwitch scaleSwitch;
    [SerializeField]
    ShakeEffect shakeEffect;
    [SerializeField]
    Image chest;
    [SerializeField]
    CanvasParticleEmitter chestParticles;
    [Space]
    [Tooltip("Min visible value - to show always some progress")]
    float minFillAmount;
    /// <summary>
    /// minFillAmount is set by SetMinimumFillAmount, and minFirstFillAmount is added to it once, on
    /// the first positive value.
    /// </summary>
    float minFirstFillAmount;
    [SerializeField]
    private NotLinearProgressBar progressBarFactor;
    /// <summary>
    /// Starts at 0, so an update with value 0 is dropped as unchanged.
    /// </summary>
    int lastGoalValue;
    Tweener iconTween;
    bool isStaminaSwitchIntoChestAnimationStarted;
    bool isFirstFillShown;

    /// <summary>
    /// The if waits at most one frame. After that the code goes on and reads worldEntity.
    /// </summary>
    System.Collections.IEnumerator Start() {
      if (!(Contexts.sharedInstance.game.hasWorld)) {
        yield return null;
      }
      Contexts.sharedInstance.game.CreateEntity().AddMissionUpdateListener(this);
      Contexts.sharedInstance.game.CreateEntity().AddLevelFinishedListener(this);
      if (Contexts.sharedInstance.game.worldEntity.hasMissionThresholds) {
        SetMinimumFillAmount(Contexts.sharedInstance.game.worldEntity);
        CreateStars();
        SetGoalImage(Contexts.sharedInstance.game.worldEntity);
      } else {
        gameObject.SetActive(false);
      }
      SetChest();
    }
    private void CreateStars() {
      var world = Contexts.sharedInstance.game.worldEntity;
      float width = starsHolder.rect.width;
      missionGoals[0] = world.missionThresholds.FirstStar;
      missionGoals[1] = world.missionThresholds.SecondStar;
      missionGoals[2] = world.missionThresholds.ThirdStar;
      // Stars are built from the third down to the first, so the first star is the last sibling
      // and is drawn on top. Each star's x is the holder width times progressBarFactor's threshold
      // for its index.
      for (int i = 2; i >= 0; i--) {
        stars[i] = Instantiate<MissionProgressBarStar>(starPrefab, starsHolder);
        stars[i].transform.localScale = Vector3.one;
        float pos = width * progressBarFactor.GetThreshold(i);
        stars[i].Init(missionGoals[i]);
        stars[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos, 0, 0);
        scaleSwitch.AddNewElement(new AspectRatioScaleSwitch.ElementToScale() { Target = stars[i].transform, LowerScale = 0.75f, NormalScale = 1 });
      }
      // Each threshold fill is lowered by minFillAmount, which UpdateFillImage adds back after
      // GetFillAmount. This adjusts the shared progressBarFactor object in place.
      progressBarFactor.firstThresholdFill = progressBarFactor.firstThresholdFill - minFillAmount;
      progressBarFactor.secondThresholdFill = progressBarFactor.secondThresholdFill - minFillAmount;
      progressBarFactor.thirdThresholdFill = progressBarFactor.thirdThresholdFill - minFillAmount;
      // The first fill is drawn directly, which skips the unchanged-value check in
      // OnMissionUpdate.
      UpdateFillImage(0, missionGoals[0], missionGoals[1], missionGoals[2]);
    }

    private void SetMinimumFillAmount(GameEntity world) {
      minFillAmount = world.hasMissionSpriteFillAmount ? world.missionSpriteFillAmount.FillAmount : 0;
      minFirstFillAmount = world.hasMissionSpriteFillAmount ? world.missionSpriteFillAmount.FirstFillAmount : 0;
    }

    private void SetGoalImage(GameEntity world) {
      if (world.hasMissionSprite) {
        goalIconImage.gameObject.SetActive(true);
        goalIconImage.sprite = world.missionSprite.Sprite;
        goalIconImage.transform.localScale = Vector3.one * world.missionSprite.Size;
      } else {
        goalIconImage.gameObject.SetActive(false);
      }
    }

    private void SetChest() {
      var sprite = ChestHelper.GetChestSprite();
      if (sprite != null) {
        chest.sprite = sprite;
      }
      // The chest starts at zero scale and only grows during SwitchMissionProgressBarIntoChest.
      chest.transform.localScale = Vector2.zero;
    }

    private void UpdateFillImage(int value, int firstThreshold, int secondThreshold, int thirdThreshold) {
      if (!isFirstFillShown && value > 0) {
        // The extra first fill is added once, on the first positive value. With minFillAmount 0.05
        // and minFirstFillAmount 0.03, every later fill starts from 0.08.
        isFirstFillShown = true;
        minFillAmount = minFillAmount + minFirstFillAmount;
      }


      float fillAmount = progressBarFactor.GetFillAmount(value, firstThreshold, secondThreshold, thirdThreshold);
      fillAmount = minFillAmount + fillAmount;
      // Tweens from the image's current fill over 0.3 s, so rapid updates chain smoothly from
      // wherever the bar is.
      DOTween.To(x => { fillImage.fillAmount = x; }, fillImage.fillAmount, fillAmount, 0.3f);
    }

    public void Show() {
      canvasGroup.alpha = 1;
      bar.localScale = new Vector2(0, 1);
      bar.DOScale(new Vector2(1, 1), 0.5f).SetEase(Ease.OutBack);

    }

    public void ShowWithoutAnimation() {
      canvasGroup.alpha = 1;
    }

    public void ShowWithAnimation() {
      barHolder.gameObject.SetActive(true);
      barHolder.localScale = Vector2.zero;
      barHolder.position = new Vector2(0, minPosition);
      // Sets the world position first, then resets anchored z to 0 so the holder stays in the
      // canvas plane.
      barHolder.anchoredPosition3D = new Vector3(barHolder.anchoredPosition3D.x, barHolder.anchoredPosition3D.y, 0);
      barHolder.DOScale(1.5f, 1);
      // After the 1 s grow, 8 yoyo loops of 0.5 s pulse the scale between 1.5 and 1.4. The even
      // loop count ends back at 1.5 at the 5 s mark, when the holder returns to anchor zero and
      // scale 1.
      barHolder.DOScale(1.4f, 0.5f).SetDelay(1).SetLoops(8, LoopType.Yoyo).SetEase(Ease.Linear);
      barHolder.DOAnchorPos3D(Vector3.zero, 0.7f).SetDelay(5);
      barHolder.DOScale(Vector2.one, 0.7f).SetDelay(5);

    }

    public void OnMissionUpdate(int value, int firstThreshold, int secondThreshold, int thirdThreshold) {
      if (value == lastGoalValue) {
        return;
      }
      lastGoalValue = value;
      UpdateFillImage(value, firstThreshold, secondThreshold, thirdThreshold);
      for (int i = 0; i < missionGoals.Length; i++) {
        // A star is reached when the value is at least its goal. With goals 10/20/30 and value 25,
        // stars 0 and 1 are reached and star 2 is not.
        if (value >= missionGoals[i]) {
          stars[i].SetReached();
        } else {
          stars[i].SetNotReached();
        }
      }
    }

    public void OnLevelFinished() {
    }

    /// <summary>
    /// Runs at most once, because the flag is set just before the animation starts.
    /// </summary>
    private void SwitchMissionProgressBarIntoChestIfPossible() {
      if (isStaminaSwitchIntoChestAnimationStarted) {
        return;
      }

      var levelTutorialSettings = Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings;
      if (levelTutorialSettings == null) {
        return;
      }

      var isStaminaLevel = IsStaminaLevel();
      var isForceChestReward = levelTutorialSettings.ForceChestReward;
      // A value above the third threshold earns the chest, as three stars do on the result
      // screen.
      var isChestEarned = lastGoalValue > missionGoals[2];
      var hasLevelFinished = HasLevelFinished();

      // On stamina levels, or when a chest is forced but not earned, this waits until the player
      // has finished the level. Otherwise it can switch right away.
      if (isStaminaLevel || (isForceChestReward && !isChestEarned)) {
        if (!hasLevelFinished) {
          return;
        }
      }

      int chestId = ChestHelper.GetChestIdIfAvailable(isChestEarned, levelTutorialSettings.ForceChestReward);
      // A chest id of -1 means no chest is available. The flag stays clear, so a later call can
      // try again.
      if (chestId == -1) {
        return;
      }

      isStaminaSwitchIntoChestAnimationStarted = true;
      SwitchMissionProgressBarIntoChest();
    }

    private bool IsStaminaLevel() {
      GameEntity world = Contexts.sharedInstance.game.worldEntity;
      return world != null && world.hasMissionType && world.missionType.Type == MissionType.Have_Stamina;
    }

    private bool HasLevelFinished() {
      GameEntity player = Contexts.sharedInstance.game.playerEntity;
      return player.hasLevelFinished;
    }

    private void SwitchMissionProgressBarIntoChest() {
      shakeEffect.Play();
      var settings = SettingsService.GetSetting<SettingsResultScreenSO>();
      Sequence s = DOTween.Sequence();


      // The particle callback and chest scale-up are placed at times from the start of the
      // sequence, so they can overlap the bar's scale-down. The shake stops when the scale-down
      // ends and keeps its current rotation.
      s.Append(transform.DOScale(0, settings.MissionProgressBarOnThreeStarsAnimationScaleDownDuration).SetEase(settings.MissionProgressBarOnThreeStarsAnimationScaleDownAnimationCurve).OnComplete(() => shakeEffect.Stop(shouldResetRotation: false)))
        .InsertCallback(settings.MissionProgressBarOnThreeStarsAnimationParticlesDelay, chestParticles.RestartEmitter)
        .Insert(settings.MissionProgressBarOnThreeStarsAnimationScaleUpDelay, chest.transform.DOScale(1, settings.MissionProgressBarOnThreeStarsAnimationScaleUpDuration).SetEase(settings.MissionProgressBarOnThreeStarsAnimationScaleUpAnimationCurve));
    }

  }
}
