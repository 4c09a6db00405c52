/*
 * Base for reward views that fly a reward icon out of a chest and then count it up. Setup places
 * the icon at the chest's rect (SetupInitialIconPosAndScale) and fixes the start and target
 * amounts (SetupFieldsAndOverlay). Update then advances an unscaled timer. While the icon is away
 * from its local origin it flies, spins if it is a card, and grows. Once it arrives the counter
 * canvas fades in and the subclass's SetCounterValue advances currentAmount. The view counts as
 * finished when currentAmount reaches targetAmount.
 */
using DG.Tweening;
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public abstract class CRRewardView : MonoBehaviour
    {
        [Header("Base")]
        [SerializeField] protected CanvasGroup CounterCanvasGroup;
        [SerializeField] private RectTransform NameLabel;
        [SerializeField] protected TextMeshProUGUI ReceivedLabel;
        [SerializeField] protected TextMeshProUGUI CounterLabel;
        [SerializeField] protected Transform CounterTransform;
        
        [Header("Animation")]
        [SerializeField] protected float countingTime;
        [SerializeField] protected float punchStrength;

        protected virtual float FlyingTime => 0.3f;
        protected virtual float JumpStrength => 2f;

        protected Transform iconTransform;
        protected long targetAmount;
        protected long initialAmount;
        protected long currentAmount;
        
        protected virtual float maxIconScale => 0f;
        
        protected virtual bool isCard => false;

        private int prevAmount;
        private float timer;
        private float animFactor;

        private Vector3 initialIconPos;
        private int punchThreshold;
        private Tweener punchCounterTween;
        private float punchDuration = 0.1f;
        private bool targetReached;

        private CanvasGroup canvasGroup;

        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// Does nothing while the count is at or above the target, so nothing moves before the
        /// setup methods raise the target. Flight continues while the icon is more than 0.1 units
        /// from the local origin (squared 0.01).
        /// </summary>
        protected void Update()
        {
            if (currentAmount < targetAmount)
            {
                timer += GameTime.UnscaledDeltaTime;
                if (iconTransform.localPosition.sqrMagnitude > 0.01f)
                {
                    // E.g. with FlyingTime 0.3, a timer of 0.15 gives a flight factor of 0.5.
                    animFactor = Mathf.Clamp01(timer / FlyingTime);
                    SetupIconPosAndScale(animFactor);
                }
                else
                {
                    // Counting time is measured after FlyingTime, e.g. countingTime 1 and timer
                    // 0.8 give (0.8 - 0.3) / 1 = 0.5.
                    animFactor = Mathf.Clamp01((timer - FlyingTime) / countingTime);
                    SetCanvasColor(animFactor);
                    SetCounterValue(animFactor);
                }
            }
        }

        public bool IsAnimationFinished()
        {
            return currentAmount >= targetAmount;
        }

        /// <summary>
        /// Moves the timer to the end of both phases, applies factor 1 to the flight, canvas and
        /// counter, and snaps the labels to full scale. Whether currentAmount then equals the
        /// target depends on the subclass's SetCounterValue.
        /// </summary>
        public void ForceFinishAnimation()
        {
            timer = FlyingTime + countingTime;
            
            SetupIconPosAndScale(1f);
            SetCanvasColor(1f);
            SetCounterValue(1f);
            ForceFinishLabelsAnimations();
        }

        /// <summary>
        /// Hide and UnHide act only when this GameObject has a CanvasGroup, which Awake looks up.
        /// </summary>
        public void Hide()
        {
            if (canvasGroup == null)
                return;

            canvasGroup.alpha = 0;
        }
        
        public void UnHide()
        {
            if (canvasGroup == null)
                return;

            canvasGroup.alpha = 1;
        }

        /// <summary>
        /// The icon starts at the chest's world position with zero scale and no rotation, and that
        /// local position becomes the flight start. The labels shrink to zero so
        /// SetupOnPosAndScaleDone can pop them in.
        /// </summary>
        protected void SetupInitialIconPosAndScale(RectTransform chestPos)
        {
            iconTransform.position = chestPos.position;
            iconTransform.localScale = Vector3.zero;
            iconTransform.rotation = Quaternion.Euler(Vector3.zero);
            initialIconPos = iconTransform.localPosition;

            targetReached = false;
            
            if (NameLabel != null)
                NameLabel.transform.localScale = Vector3.zero;
            
            if (ReceivedLabel != null)
                ReceivedLabel.transform.localScale = Vector3.zero;
            
            if (CounterTransform != null)
                CounterTransform.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// ownedAmount is expected to already include the reward. E.g. owned 150 and reward 50
        /// start the count at 100 with target 150.
        /// </summary>
        protected void SetupFieldsAndOverlay(GeneratedReward reward, int ownedAmount)
        {
            timer = 0;
            ownedAmount -= reward.Amount;

            currentAmount = initialAmount = prevAmount = ownedAmount;
            targetAmount = ownedAmount + reward.Amount;

            // Aims for one punch per 0.1 s of counting. E.g. reward 50 and countingTime 1 give 10
            // steps and a threshold of round(50 / 10) = 5; small rewards fall back to 1.
            punchThreshold = Mathf.Max(1, Mathf.RoundToInt(reward.Amount / (countingTime / punchDuration)));

            ReceivedLabel.text = "+" + NumbersHelper.GetNumberSplitedBySpaces(reward.Amount);

            // The counter group starts invisible, and SetCanvasColor fades it in during counting.
            CounterCanvasGroup.alpha = 0;
        }

        /// <summary>
        /// targetReached lets the pop-in tweens start only once per reward setup.
        /// </summary>
        protected virtual void SetupOnPosAndScaleDone()
        {
            if (targetReached)
                return;

            targetReached = true;

            // The name and received labels pop in after 0.1 s. The counter follows after 0.2 s
            // when a received label exists, otherwise after 0.1 s. Each tween is killed first so
            // repeated starts don't stack.
            float delay = 0.1f;
            
            if (NameLabel != null)
            {
                NameLabel.transform.DOKill();
                NameLabel.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(delay).SetUpdate(true);
            }

            if (ReceivedLabel != null)
            {
                ReceivedLabel.transform.DOKill();
                ReceivedLabel.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(delay).SetUpdate(true);

                delay *= 2;
            }
            
            if (CounterTransform != null)
            {
                CounterTransform.transform.DOKill();
                CounterTransform.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(delay).SetUpdate(true);
            }
        }

        protected void FixCurrentValue(float animationFactor)
        {
            if (Mathf.Approximately(animationFactor, 1))
            {
                currentAmount = targetAmount;
            }
        }

        private void ForceFinishLabelsAnimations()
        {
            if (NameLabel != null)
            {
                NameLabel.transform.DOKill();
                NameLabel.transform.localScale = Vector3.one;
            }

            if (ReceivedLabel != null)
            {
                ReceivedLabel.transform.DOKill();
                ReceivedLabel.transform.localScale = Vector3.one;
            }
            
            if (CounterTransform != null)
            {
                CounterTransform.transform.DOKill();
                CounterTransform.transform.localScale = Vector3.one;
            }
        }
        
        private void SetCanvasColor(float animFactor)
        {
            // Fades in over the first fifth of the counting phase, e.g. factor 0.1 gives alpha
            // 0.5.
            float alpha = Mathf.Clamp01(animFactor * 5);
            CounterCanvasGroup.alpha = alpha;
        }

        private void SetupIconPosAndScale(float animFactor)
        {
            if (animFactor >= 1f)
            {
                SetupOnPosAndScaleDone();
            }
            
            // Jump height scales with the start's vertical offset. The factor sin((1 - t)π)·t is
            // zero at both ends, e.g. t = 0.5 gives half the height.
            float jump = Mathf.Abs(initialIconPos.y * JumpStrength);
            jump *= Mathf.Sin((1 - animFactor) * Mathf.PI) * animFactor;
            
            // Card icons turn one full rotation back to upright while flying.
            if (isCard)
            {
                Vector3 rot = new Vector3(0, 0, 360);
                iconTransform.localRotation = Quaternion.Euler(Vector3.Lerp(rot, Vector3.zero, animFactor));
            }
            
            iconTransform.localPosition = Vector3.Lerp(initialIconPos, Vector3.zero, animFactor)
                    + Vector3.up * jump;

            // Scales from zero up to maxIconScale. The base value of 0 keeps the icon invisible
            // unless a subclass overrides it.
            iconTransform.localScale = Vector3.one * Mathf.Lerp(0f, maxIconScale, animFactor);
        }

        /// <summary>
        /// Maps the counting factor to the counted value. IsAnimationFinished stays false until
        /// currentAmount reaches targetAmount.
        /// </summary>
        protected abstract void SetCounterValue(float animFactor);
    }
}
