/*
 * Shows one decorative character on the home screen. Init loads a character prefab by index
 * asynchronously, puts an instance under this object's RectTransform and sizes the container from
 * the spine native size and per-layer settings. While the character's animator reports Walking,
 * Update moves the container along x between two anchor positions on a sine wave and mirrors the
 * character to face its direction of travel. ResetAnimation and PlayRunningAnimation share the
 * phase timer and the last sine factor, so the first running frame after a load is compared
 * against the starting position.
 */
using Selrolor.SpineHelper;


using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using DG.Tweening;
using Com.Selrolor.Sdk;

namespace Selrolor.MinisRun
{
    public class HSMovingChar : MonoBehaviour
    {
        /// <summary>
        /// Selects this layer's size entry in the home-screen settings; the Front layer also has
        /// its character scale reset to one whenever it is not walking.
        /// </summary>
        public enum CharacterLayer
        {
            Front,
            Middle,
            Back
        }

        private enum AnimState
        {
            Running = 0,
            Idle = 1
        }

        [SerializeField]
        private RectTransform shadowTransform;

        [SerializeField]
        private RectTransform _rectTransform;
        /// <summary>
        /// X anchored positions of the run's two ends: a sine factor of 0 places the container at
        /// the left value and 1 at the right.
        /// </summary>
        [SerializeField]
        private float _leftAnchorPos;
        [SerializeField]
        private float _rightAnchorPos;

        /// <summary>
        /// Scales the phase inside the sine, so one full left-right-left cycle takes 2 / speed
        /// seconds; a speed of 0.5 gives a 4 second cycle.
        /// </summary>
        [SerializeField]
        private float _runningAnimationSpeed;

        [SerializeField]
        private CharacterLayer layer;
        /// <summary>
        /// Starting phase; ResetAnimation turns it into the timer value startingPos × π, and 0 puts
        /// the character at the midpoint of the run.
        /// </summary>
        [SerializeField]
        [Range(-1f, 1f)]
        private float _startingPos;
        [SerializeField]
        private float spineSizeFactor;

        private RectTransform runningCharacter;
        private UISpineSizeController runningCharacterSpine;
        private IAnimatorController runningCharacterAnimatorController;
        private float _idleAnimationTimer;
        private float _runningAnimationTimer;
        private float _shouldMoveToIdleAnimationTimer;
        private float _lastAnimFactor;
        private AnimState _state;
        /// <summary>
        /// Starts at -1 so the first Init with any other index loads a character; it is updated
        /// only when a load completes.
        /// </summary>
        private int lastCharId = -1;

        /// <summary>
        /// Nothing runs until the async load has created a character. Walking advances the run each
        /// frame; any other animation leaves the position where it is.
        /// </summary>
        private void Update()
        {
            if (runningCharacter == null)
            {
                return;
            }

            if (runningCharacterAnimatorController.GetCurrentAnimation() == CharAnimationType.Walking)
            {
                _state = AnimState.Running;
                PlayRunningAnimation();
            }
            else
            {
                _state = AnimState.Idle;
                if (layer == CharacterLayer.Front)
                {
                    runningCharacter.localScale = Vector3.one;
                }
            }
        }

        public void Init(UnityEngine.Events.UnityAction onCharacterPressCallback, int charIndex)
        {
            gameObject.SetActive(true);
            CreateBgCharacter(onCharacterPressCallback, charIndex);
        }

        /// <summary>
        /// Width is 0.7 of the spine native size and height is the full size, both scaled by
        /// spineSizeFactor; native size 100 with factor 2 gives (140, 200).
        /// </summary>
        private Vector2 GetCharacterNativeSize()
        {
            return this.spineSizeFactor * new Vector2(this.runningCharacterSpine.nativeSize * 0.7f, this.runningCharacterSpine.nativeSize);
        }

        private void CreateBgCharacter(UnityEngine.Events.UnityAction onCharacterPressCallback, int charIndex)
        {
            // Passing the index that is already loaded keeps the current character and skips the
            // load.
            if (charIndex != lastCharId)
            {
                if (runningCharacter != null)
                {
                    // The old instance is removed at once, while its replacement only appears when
                    // the async load calls back.
                    Destroy(runningCharacter.gameObject);
                }
                CreateNewCharacterAsync(onCharacterPressCallback, charIndex);
            }
        }

        private void CreateNewCharacterAsync(UnityEngine.Events.UnityAction onCharacterPressCallback, int charIndex)
        {
            Contexts.sharedInstance.uI.GetCharacterUIAssetAsync(charIndex, (RectTransform prefab) =>
            {
                // The instance is created first because references, button and size all read it;
                // the animation is reset last so the container starts at its phase position.
                FinishCreatingNewCharacter(prefab);
                FinishCreatingBgCharacter(onCharacterPressCallback, charIndex);
                ResetAnimation();

                lastCharId = charIndex;
            });
        }

        private void FinishCreatingNewCharacter(RectTransform charPrefab)
        {
            runningCharacter = Instantiate(charPrefab);
            runningCharacter.SetParent(this._rectTransform);
            runningCharacter.localScale = Vector3.one;
            // Bottom-centre pivot: the character stands on the container's bottom edge, and the x
            // flip mirrors it about its centre.
            runningCharacter.pivot = new Vector2(0.5f, 0);
            runningCharacter.anchoredPosition3D = Vector3.zero;
            runningCharacter.sizeDelta = Vector2.zero;
        }

        private void FinishCreatingBgCharacter(UnityEngine.Events.UnityAction onCharacterPressCallback, int charIndex)
        {
            GetReferences(charIndex);

            // The tap button is only added once the character-selection tutorial stage is
            // unlocked.
            if (TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.SelectCharacter))
            {
                AddButtonToCharacter(onCharacterPressCallback);
            }
            _state = AnimState.Idle;
            var size = GetCharacterNativeSize();
            // Container size is the scaled native size times the Size from this layer's entry in
            // the home-screen settings.
            _rectTransform.sizeDelta = size * SettingsService.GetSetting<SettingsHomeScreenSO>().GetCharAnimData(this.layer).Size;
        }

        private void GetReferences(int charIndex)
        {
            runningCharacterSpine = runningCharacter.GetComponentInChildren<UISpineSizeController>();
            runningCharacterAnimatorController = runningCharacter.GetComponentInChildren<IAnimatorController>();

            if (runningCharacterAnimatorController != null)
            {
                runningCharacterAnimatorController.Init(charIndex, ScreenType.HomeScreen);
            }
        }

        private void ResetAnimation()
        {
            _runningAnimationTimer = _startingPos * Mathf.PI;

            var factor = Mathf.Sin(_runningAnimationSpeed * _runningAnimationTimer * Mathf.PI) * 0.5f + 0.5f;
            SetAnchorPosition(Mathf.Lerp(_leftAnchorPos, _rightAnchorPos, factor));
            _lastAnimFactor = factor;
        }

        private void AddButtonToCharacter(UnityEngine.Events.UnityAction onCharacterPressCallback)
        {
            if (null == runningCharacter)
            {
                return;
            }
            // The button goes on the first child of the instance, so the prefab needs at least one
            // child.
            Button button = runningCharacter.GetChild(0).gameObject.AddComponent<Button>();

            if (button != null)
            {
                var colorBlock = button.colors;
                // Every colour state is white, so pressing the character gives no tint.
                colorBlock.disabledColor = colorBlock.highlightedColor = colorBlock.pressedColor = colorBlock.normalColor = Color.white;
                button.colors = colorBlock;

                button.onClick.AddListener(onCharacterPressCallback);
            }
        }

        private void SetAnchorPosition(float xAnchor)
        {
            _rectTransform.anchoredPosition = new Vector2(xAnchor, _rectTransform.anchoredPosition.y);
        }

        private void PlayRunningAnimation()
        {
            _runningAnimationTimer += Time.deltaTime;

            var factor = Mathf.Sin(_runningAnimationSpeed * _runningAnimationTimer * Mathf.PI) * 0.5f + 0.5f;
            SetAnchorPosition(Mathf.Lerp(_leftAnchorPos, _rightAnchorPos, factor));

            // Direction comes from the change in factor: rising (moving right) gives scale x 1 and
            // falling gives -1; for example 0.4 after 0.5 flips the character to -1.
            var sideMultiplier = factor - _lastAnimFactor >= 0f ? 1 : -1;
            runningCharacter.localScale = new Vector3(sideMultiplier, 1f, 1f);
            _lastAnimFactor = factor;
        }
    }
}
