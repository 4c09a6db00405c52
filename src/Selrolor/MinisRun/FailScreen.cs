/*
 * Shows the level failure screen. Setup caches the animator and result settings. Each time the
 * screen becomes visible, it reads the level's result settings, starts the screen animation and
 * spawns the chosen character, which plays its run-and-die animation 1.6 s later. It also counts
 * the coins up, hands any earned coins to the currency helper and pops in the two buttons. Both
 * buttons set isDead on the world entity, replay also sets isReplayLevel, and both ignore presses
 * while IsClickable is false.
 */
using System.Collections;
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;
using TMPro.Examples;

namespace Selrolor.MinisRun
{
    public class FailScreen : BaseDialog
    {
        [SerializeField] private ResultCounter coinsCounter = default;

        [SerializeField] private Transform charParent = default;
        [SerializeField] private Button replayButton = default;
        [SerializeField] private Button acceptButton = default;
        [SerializeField] private TMPro.TextMeshProUGUI totalCoins = default;
        [SerializeField] private SkewTextExample labelTextEffect = default;

        [Space]
        [SerializeField] private float characterSize;

        private Animator animator;

        private RectTransform runningCharacter;
        private Animator runningCharacterAnimator;

        private LevelTutorialSettings levelSettings;
        private SettingsResultScreenSO settingsResultScreenSo;


        public override ScreenId Id => ScreenId.FailScreen;

        private StateContext stateContext => Contexts.sharedInstance.state;

        protected override void Setup()
        {
            base.Setup();
            animator = GetComponent<Animator>();
            settingsResultScreenSo = SettingsService.GetSetting<SettingsResultScreenSO>();
            replayButton.onClick.RemoveAllListeners();
            acceptButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// The static OnAnimationFinished slot holds this screen's handler only while the screen is
        /// enabled. Since it is assigned, not added to, it keeps only the last enabled screen's
        /// handler.
        /// </summary>
        private void OnEnable()
        {
            ResultScreenAnimationEvents.OnAnimationFinished = OnAnimationFinished;
        }

        private void OnDisable()
        {
            ResultScreenAnimationEvents.OnAnimationFinished = null;
        }

        void OnOKButtonPressed()
        {
            if (!IsClickable)
            {
                return;
            }

            Contexts.sharedInstance.game.worldEntity.isDead = true;
        }

        void OnReplayButton()
        {
            if (!IsClickable)
            {
                return;
            }

            ReplayLevel();
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            if (!visible)
            {
                return;
            }

            // Must be read before UpdateCoinsCounter, which checks ResultSettings.Coins.
            levelSettings = Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings;

            // Setup and animate currency and score screen widgets
            animator.SetTrigger("PlayAnim");
            labelTextEffect.CurveText();

            CreateCharacters();

            totalCoins.outlineColor = Color.white;
            totalCoins.outlineWidth = 0.45f;
            // When coins are disabled the callback still runs at once, and
            // AnimateCurrencyUpdateIfNeeded does its own coin check.
            UpdateCoinsCounter(AnimateCurrencyUpdateIfNeeded);

            if (false == levelSettings.ResultSettings.Coins)
            {
                coinsCounter.gameObject.SetActive(false);
            }

            AddButtonsListeners();
            // Buttons start at zero scale and grow to 1 over 0.5 s after a 0.7 s delay with an
            // overshooting OutBack ease. SetUpdate(true) keeps the tween independent of
            // Time.timeScale.
            replayButton.transform.localScale = Vector3.zero;
            acceptButton.transform.localScale = Vector3.zero;
            replayButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack).SetUpdate(true).SetDelay(0.7f);
            acceptButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack).SetUpdate(true).SetDelay(0.7f);
        }

        private void ReplayLevel()
        {
            Contexts.sharedInstance.game.worldEntity.isDead = true;
            Contexts.sharedInstance.game.worldEntity.isReplayLevel = true;
        }

        /// <summary>
        /// Hands earned coins to the currency helper, with the counter's RectTransform as the
        /// target. With 0 coins, or no coins component, nothing happens.
        /// </summary>
        private void AnimateCurrencyUpdateIfNeeded()
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            int softCurrencyToAdd = world.hasCoins ? world.coins.Value : 0;

            if (softCurrencyToAdd > 0)
            {
                CurrencyAndExperienceHelper.OpenScreenForResultScreen(softCurrencyToAdd, coinsCounter.GetComponent<RectTransform>());
            }
        }

        private void CreateCharacters()
        {
            // Removes the character from a previous show so that showing the screen again never
            // leaves two characters.
            if (null != runningCharacter)
            {
                Destroy(runningCharacter.gameObject);
            }

            // The chosen character id is the integer on the single state entity named
            // FirstCharSelectData.
            int choseCharacterId = Contexts.sharedInstance.state.GetEntitiesWithName("FirstCharSelectData").SingleEntity().integer.Amount;

            // Instantiate running animation for the character
            RectTransform runningAnimation = Contexts.sharedInstance.uI.GetCharacterUIAsset(choseCharacterId);
            runningCharacter = Instantiate(runningAnimation);
            // After parenting, scale, pivot and anchors are reset so the character sits
            // bottom-centred, stretched to the parent's height and characterSize wide, whatever
            // the prefab had set.
            runningCharacter.SetParent(charParent);
            runningCharacter.localScale = Vector3.one;
            runningCharacter.pivot = new Vector2(0.5f, 0);
            runningCharacter.anchorMin = new Vector2(0.5f, 0);
            runningCharacter.anchorMax = new Vector2(0.5f, 1);
            runningCharacter.sizeDelta = new Vector2(characterSize, 0);
            runningCharacter.anchoredPosition3D = Vector3.zero;

            runningCharacterAnimator = runningCharacter.GetComponent<Animator>();

            StartCoroutine(PlayAnimationAfterDelay(choseCharacterId, 1.6f));
        }

        /// <summary>
        /// Waits in unscaled time, then uses the character's IAnimatorController when it has one;
        /// otherwise it plays the UIRunAndDieAnim state on its Animator directly.
        /// </summary>
        private IEnumerator PlayAnimationAfterDelay(int charIndex, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);

            IAnimatorController animatorController = runningCharacterAnimator.GetComponent<IAnimatorController>();

            if (animatorController != null)
            {
                animatorController.ForceAnimation(charIndex, CharAnimationType.RunAndDie);
            }
            else
            {
                runningCharacterAnimator.Play("UIRunAndDieAnim");
            }
        }

        private void OnAnimationFinished()
        {
        }

        /// <summary>
        /// Counts up to the world's coin total (0 without a coins component) and calls callback
        /// when done.
        /// </summary>
        void UpdateCoinsCounter(System.Action callback = null)
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;

            AnimationCurve animCurve = settingsResultScreenSo.CounterAnimCurve;
            float animDuration = settingsResultScreenSo.CounterAnimTime;
            int totalCoins = world.hasCoins ? world.coins.Value : 0;

            if (!levelSettings.ResultSettings.Coins)
            {
                callback?.Invoke();
                return;
            }

            coinsCounter.Show(totalCoins, animCurve, animDuration, callback);
        }

        private void AddButtonsListeners()
        {
            replayButton.onClick.AddListener(OnReplayButton);
            acceptButton.onClick.AddListener(OnOKButtonPressed);
        }
    }
}
