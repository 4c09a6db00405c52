/*
 * Runs the in-game HUD dialog: the pause button, the 3-2-1 resume countdown, and the staged reveal
 * of HUD elements during tutorials and the raccoon intro. Setup finds the pause button and
 * registers listener entities in the game and UI contexts, so the tutorial, intro, level-finished
 * and relay-icon events call back into this dialog. Pausing only sets the world's isPaused flag,
 * and play resumes through ResumeGame. ResumeGame places the countdown over the player and clears
 * the flag after the countdown ends. Elements are hidden or shown by CanvasGroup alpha and raycast
 * blocking, not by deactivating them.
 */
using System.Collections;
using DG.Tweening;
using QuickUnityXrayEditorTools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
  public class IngameHUD : BaseDialog, ITutorialListener, IRaccoonIntroListener, ILevelFinishedListener, IDisplayRelayIconsListener {
    private Button _pauseButton;
    [SerializeField]
    private TextMeshProUGUI _pauseCounter;
    [SerializeField]
    private TextMeshProUGUI _pauseCounterShadow;
    [SerializeField]
    private float _pauseCounterOffsetY;
    [SerializeField]
    private ActionButton _jumpActionButton;
    [SerializeField]
    private ActionButton _slideActionButton;
    [SerializeField]
    private CanvasGroup _coinsCG;
    [SerializeField]
    private CanvasGroup _pauseCG;
    [SerializeField]
    private CanvasGroup _abilityCG;
    [SerializeField]
    private CanvasGroup _relayIconsCG;
    [SerializeField]
    private SlideButton _slide;
    [SerializeField]
    private ScoreInterstitial _missionInterstitial;
    [SerializeField]
    private TutorialScreen _tutorialScreen;

    /// <summary>
    /// Delays, in scaled seconds, for the stages of ShowHudSequence.
    /// </summary>
    [SerializeField]
    private ShowHudSettings _showHudSettings;
    [SerializeField]
    private RelayIconsCollectionBehaviour _relayIconsBehaviours;

    /// <summary>
    /// Cached by OnRaccoonIntro and read by ShowHudSequence, so it must be set before that
    /// coroutine starts.
    /// </summary>
    LevelTutorialSettings levelTutorialSettings;

    [System.Serializable]
    class ShowHudSettings {
      public float initialDelay;
      public float showStaminaBarDelay;
      public float showHudElemenetsDelay;
      public float showActionButtonsDelay;
    }

    public override ScreenId Id { get { return ScreenId.IngameHUD; } }
    float _currentTimescale;

    /// <summary>
    /// Set by OnLevelFinished. Once true, the pause button does nothing.
    /// </summary>
    bool isLevelFinished;

    protected override void Setup() {
      IsClickable = true;
      _pauseButton = this.GetUIComponent<Button>("IngameHUD/Pause/Button");
      _pauseButton.onClick.AddListener(OnPausePressed);
      // The countdown label starts hidden and is shown only while Countdown runs.
      _pauseCounterShadow.gameObject.SetActive(false);

      Contexts.sharedInstance.game.CreateEntity().AddTutorialsListener(this);
      Contexts.sharedInstance.game.CreateEntity().AddRaccoonIntrosListener(this);
      Contexts.sharedInstance.game.CreateEntity().AddLevelFinishedListener(this);
      Contexts.sharedInstance.uI.CreateEntity().AddDisplayRelayIconsListener(this);
    }

    /// <summary>
    /// Each guard returns without any effect: after the level finishes, with no world, or when
    /// already paused. Pausing only sets the flag.
    /// </summary>
    void OnPausePressed() {
      if (isLevelFinished) {
        return;
      }

      if (Contexts.sharedInstance.game == null || Contexts.sharedInstance.game.worldEntity == null) {
        return;
      }

      GameEntity world = Contexts.sharedInstance.game.worldEntity;
      if (world.isPaused) {
        return;
      }

      world.isPaused = true;
    }

    public void ResumeGame() {
      PositionNumbers();
      StartCoroutine(Countdown());
    }
    void PositionNumbers() {
      // Projects the player into viewport space (0..1 on each axis), moves the origin to the
      // centre and scales by the HUD rect. For example, viewport x 0.75 in a 1080-wide HUD gives
      // (0.75 - 0.5) * 1080 = 270. The label is then raised by _pauseCounterOffsetY.
      var go = Contexts.sharedInstance.game.playerEntity.view.gameObject;
      var test = Camera.main.WorldToViewportPoint(go.transform.position);
      var pos = new Vector2((test.x - 0.5f) * rectTransform.rect.size.x, (test.y - 0.5f) * rectTransform.rect.size.y);
      pos.y += _pauseCounterOffsetY;
      _pauseCounterShadow.rectTransform.anchoredPosition = pos;
    }

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the three 0.5 s steps take 1.5 s of real
    /// time.
    /// </summary>
    IEnumerator Countdown() {
      _pauseCounterShadow.gameObject.SetActive(true);
      _pauseCounter.text = _pauseCounterShadow.text = "3";
      yield return new WaitForSecondsRealtime(0.5f);
      _pauseCounter.text = _pauseCounterShadow.text = "2";
      yield return new WaitForSecondsRealtime(0.5f);
      _pauseCounter.text = _pauseCounterShadow.text = "1";

      yield return new WaitForSecondsRealtime(0.5f);

      _pauseCounterShadow.gameObject.SetActive(false);
      _slide.IsPaused = false;

      GameEntity world = Contexts.sharedInstance.game.worldEntity;

      // If the slide button is not held when play resumes, the slide is ended. This happens before
      // the world is unpaused, so the player never runs with a stale slide.
      if (!(_slide.IsPressed)) {

        _slide.ForceStopSlide();
      }
      // The pause flag is cleared last, after the slide state is settled.
      world.isPaused = false;
    }

    public void OnTutorialAction(TutorialStep tutorialStepAction) {
      switch (tutorialStepAction) {
        case TutorialStep.ShowJumpButton:
          _jumpActionButton.Show(0);
          break;
        case TutorialStep.ShowSlideButton:
          _slideActionButton.Show(0);
          break;
        case TutorialStep.HitObstacle:
          ShowStaminaHitText();
          break;
        case TutorialStep.ShowScore:
          _missionInterstitial.ShowWithPopup();
          ShowElement(_abilityCG, true, 0.2f);
          // DOTween's delayed call runs on real time by default, so a slowed time scale doesn't
          // stretch this 2.5 s wait.
          DOVirtual.DelayedCall(2.5f, () => { _missionInterstitial.HidePopupAndMoveScore(); });
          break;
        case TutorialStep.ShowCoins:
          ShowElement(_coinsCG);
          break;
        case TutorialStep.ShowPauseButton:
          ShowElement(_pauseCG, true, 0.2f);
          break;
      }
    }

    public void ShowRelayIcons() {
      ShowElement(_relayIconsCG, true, 0.2f);
    }

    public void OnRaccoonIntro() {
      // The tutorial settings are cached before the early returns, so the next ShowHudSequence
      // sees them even if this intro event is ignored.
      levelTutorialSettings = Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings;
      RaccoonIntroComponent raccoonIntroComponent = Contexts.sharedInstance.game.playerEntity.raccoonIntro;

      if (raccoonIntroComponent == null) {
        return;
      }

      // Only the HUDHidden step hides and then reveals the HUD. All other intro steps are ignored.
      if (raccoonIntroComponent.Step != RaccoonIntroStep.HUDHidden) {
        return;
      }

      HideHud();

      // During intro time the HUD stays hidden, and no reveal is started here.
      if (!GameIntroHelper.IsIntroTime()) {
        StartCoroutine(ShowHudSequence());
      }
    }

    public void OnLevelFinished() {
      isLevelFinished = true;
    }

    public Transform GetJumpButton() {
      return _jumpActionButton.transform.GetChild(0);
    }

    public Transform GetSlideButton() {
      return _slideActionButton.transform.GetChild(0);
    }

    /// <summary>
    /// The coins and pause groups turn invisible but still block raycasts, so taps still reach
    /// them. The ability and relay groups stop catching input.
    /// </summary>
    public void HideButKeepInteractive() {
      _jumpActionButton.Hide();
      _slideActionButton.Hide();
      HideElement(_coinsCG, true);
      HideElement(_pauseCG, true);
      HideElement(_abilityCG, false);
      HideElement(_relayIconsCG, false);
      _missionInterstitial.MissionScore.Hide();
    }


    void HideHud() {
      _jumpActionButton.Hide();
      _slideActionButton.Hide();
      HideElement(_coinsCG);
      HideElement(_pauseCG);
      HideElement(_abilityCG);
      HideElement(_relayIconsCG);
    }
    /// <summary>
    /// Reveals the HUD in stages. A stage waits its delay only when it has something to show, and
    /// every wait uses scaled time. For example, with only StaminaBar, CoinsCounter and JumpButton
    /// set, it waits showStaminaBarDelay with nothing shown, then showHudElemenetsDelay before the
    /// coins, then showActionButtonsDelay before the jump button.
    /// </summary>
    IEnumerator ShowHudSequence() {
      if (levelTutorialSettings.HudSettings.MissionGoal) {
        if (!levelTutorialSettings.LongerMissionGoalPopup) {
          yield return new WaitForSeconds(_showHudSettings.initialDelay);
          _missionInterstitial.ShowOnlyScore();
        } else {
          var tutorialSettings = SettingsService.GetSetting<TutorialSettingsSO>();
          yield return new WaitForSeconds(tutorialSettings.goalInitialDelay);
          _missionInterstitial.ShowWithPopup();
          _missionInterstitial.Pulsate();
          var world = Contexts.sharedInstance.game.worldEntity;
          // The fourth argument is hideInterstitialDelay minus goalSlowDownDuration. For example,
          // 3 - 1 = 2, so it and the slowdown duration add up to the popup's display time.
          world.ReplaceChangeScaleTime(world.initialTimeScale.initialScaleTime, tutorialSettings.goalSlowDownFactor, tutorialSettings.goalSlowDownDuration, tutorialSettings.hideInterstitialDelay - tutorialSettings.goalSlowDownDuration, 0f);
          // WaitForSeconds counts scaled time, so the slowdown set just above stretches this wait
          // in real time.
          yield return new WaitForSeconds(tutorialSettings.hideInterstitialDelay);

          _missionInterstitial.HidePopupAndMoveScore();
        }
      }

      if (levelTutorialSettings.HudSettings.StaminaBar) {
        // The stamina bar stage only waits. Nothing is shown from this method.
        yield return new WaitForSeconds(_showHudSettings.showStaminaBarDelay);
      }
      if (levelTutorialSettings.HudSettings.CoinsCounter || levelTutorialSettings.HudSettings.PauseButton || levelTutorialSettings.CharacterAbilityEnabeld) {
        yield return new WaitForSeconds(_showHudSettings.showHudElemenetsDelay);
        if (levelTutorialSettings.HudSettings.CoinsCounter) {
          ShowElement(_coinsCG);
        }
        if (levelTutorialSettings.HudSettings.PauseButton) {
          ShowElement(_pauseCG, true, 0.2f);
        }
        if (levelTutorialSettings.CharacterAbilityEnabeld) {
          ShowElement(_abilityCG, true, 0.2f);
        }

        // Relay icons sit inside this stage, so they appear only when coins, pause or ability is
        // also enabled.
        if (levelTutorialSettings.HudSettings.RelayIcons) {
          ShowRelayIcons();
        }
      }

      if (levelTutorialSettings.HudSettings.JumpButton || levelTutorialSettings.HudSettings.SlideButton) {
        yield return new WaitForSeconds(_showHudSettings.showActionButtonsDelay);
        if (levelTutorialSettings.HudSettings.JumpButton) {
          _jumpActionButton.Show();
        }
        if (levelTutorialSettings.HudSettings.SlideButton) {
          _slideActionButton.Show(0.1f);
        }
      }
    }

    /// <summary>
    /// Hides through alpha alone. isInteractive decides whether the invisible group still catches
    /// raycasts.
    /// </summary>
    void HideElement(CanvasGroup cg, bool isInteractive = false) {
      cg.alpha = 0;
      cg.blocksRaycasts = isInteractive;
    }

    void ShowElement(CanvasGroup cg, bool animate = true, float delay = 0f) {
      cg.alpha = 1;
      cg.blocksRaycasts = true;
      if (animate) {
        // From() animates from scale 0 up to the current scale. OutBack overshoots slightly before
        // settling.
        cg.transform.DOScale(0, 0.5f).From().SetEase(Ease.OutBack).SetDelay(delay);
      }
    }

    void ShowStaminaHitText() {
      _tutorialScreen.ShowOverlay();
      // The overlay is shown first, then the tutorial dialog opens. The delayed call below closes
      // it.
      uiContext.OpenDialog<TutorialScreen>(false);
      // The tutorial dialog closes after the configured hit duration, counted in real time.
      DOVirtual.DelayedCall(SettingsService.GetSetting<TutorialSettingsSO>().HitTutorialDuration, () => {
        uiContext.CloseDialog(uiContext.GetDialog<TutorialScreen>());
      });
    }

    public void OnDisplayRelayIcons(UIEntity entity, System.Collections.Generic.List<int> CharIds) {
      _relayIconsBehaviours.InitializeCharacterIcons(CharIds);
    }
  }
}
