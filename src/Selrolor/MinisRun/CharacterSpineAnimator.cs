/*
 * Drives a character's Animator from per-screen animation settings. Init collects the animations
 * allowed on the given screen type, plays the default one and removes it from the random pool.
 * While the current type is Idle, Update adds up time and, once the configured minimum delay has
 * passed, plays a random pooled animation. When a non-idle animation reaches its end, the default
 * plays again and the timer restarts. ForceAnimation pins one animation and suspends this cycle
 * until ClearForceAnimation returns to the default.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [RequireComponent(typeof(Animator))]
    public class CharacterSpineAnimator : MonoBehaviour, IAnimatorController
    {
        [SerializeField] private Animator Animator;
        
        /// <summary>
        /// Loaded on first use and then kept, so later calls with a different charIndex still use
        /// the first character's settings.
        /// </summary>
        private CharSettingsSO charSetting;
        /// <summary>
        /// Non-default animations usable on the current screen type; this is the pool for random
        /// switching.
        /// </summary>
        private List<CharSettingsSO.CharAnimatorData> availableAnimations;
        private CharSettingsSO.CharAnimatorData defaultAnimData;
        private CharAnimationType currentAnim;
        private ScreenType screenType;
        private bool isAnimationForced;
        private bool isInitialized;
        private float timer;

        private void Awake()
        {
            if (Animator == null)
            {
                Animator = GetComponent<Animator>();
            }
        }

        private void Update()
        {
            // Nothing runs before Init, with an empty pool, or while an animation is forced.
            if (!isInitialized || availableAnimations.Count <= 0 || isAnimationForced)
            {
                return;
            }

            if (currentAnim == CharAnimationType.Idle)
            {
                UpdateTimer();
                SwitchAnimationIfPossible();
            }
            else
            {
                WaitForEndOfAnimation();
            }
        }

        public void Init(int charIndex, ScreenType _screenType)
        {
            screenType = _screenType;
            GetCharSettingIfNeeded(charIndex);
            
            availableAnimations = charSetting.CharAnimatorDataList.FindAll(animData => 
                                                   animData.UsageData.Exists(screen => screen.ScreenType.Equals(screenType)));
            
            defaultAnimData = availableAnimations.Find(animData => 
                                             animData.UsageData.Exists(screen => 
                                                 screen.ScreenType.Equals(screenType) && screen.IsDefaultAnim));

            // Removing the default keeps the random pick from choosing it.
            availableAnimations.Remove(defaultAnimData);
            
            currentAnim = defaultAnimData.Type;
            Animator.Play(defaultAnimData.AnimatorName);
            
            isInitialized = true;
        }

        public void ClearForceAnimation(int charIndex, ScreenType _screenType)
        {
            isAnimationForced = false;
            
            // A missing default means Init never ran, so the animator is set up from scratch and
            // the default is played there.
            if (defaultAnimData == null)
            {
                Init(charIndex, _screenType);
                return;
            }
            
            if (Animator == null)
            {
                return;
            }

            Animator.Play(defaultAnimData.AnimatorName);
            currentAnim = defaultAnimData.Type;
        }

        public void ForceAnimation(int charIndex, CharAnimationType animType)
        {
            GetCharSettingIfNeeded(charIndex);
            
            // Searches all of the character's animations, not only those allowed on the current
            // screen.
            var forcedAnimData = charSetting.CharAnimatorDataList.Find(a => a.Type.Equals(animType));

            if (forcedAnimData == null)
            {
                return;
            }

            isAnimationForced = true;
            currentAnim = forcedAnimData.Type;

            if (Animator == null)
            {
                return;
            }

            Animator.Play(forcedAnimData.AnimatorName);
        }
        
        /// <summary>
        /// Has no body, so prefetching is a no-op for this animator.
        /// </summary>
        public void PrefetchAnimationAsync(int charIndex, CharAnimationType animationType) { }

        public CharAnimationType GetCurrentAnimation() => currentAnim;

        
        private void UpdateTimer()
        {
            timer += Time.deltaTime;
        }
    
        private void WaitForEndOfAnimation()
        {
            var stateInfo = Animator.GetCurrentAnimatorStateInfo(0);

            // normalizedTime reaches 1 when the current state on layer 0 finishes its first pass.
            if (!(stateInfo.normalizedTime >= 1) || isAnimationForced)
            {
                return;
            }
        
            Animator.Play(defaultAnimData.AnimatorName);
            currentAnim = defaultAnimData.Type;
            timer = 0f;
        }

        private void SwitchAnimationIfPossible()
        {
            // The timer only grows while idle and is reset when a non-idle animation ends, which
            // spaces out the random animations.
            if (timer < SettingsService.SettingsSO.MinDelayBetweenOutgameAnimations)
            {
                return;
            }

            var randomAnimation = availableAnimations[Random.Range(0, availableAnimations.Count)];

            if (randomAnimation == null)
            {
                return;
            }

            currentAnim = randomAnimation.Type;
            Animator.Play(randomAnimation.AnimatorName);
        }

        private void GetCharSettingIfNeeded(int charIndex)
        {
            if (charSetting != null)
            {
                return;
            }
            
            charSetting = SettingsService.GetSetting<SettingsSO>().CharSettings[charIndex];
        }
    }
}
