/*
 * Drives a segmented duration bar for the active ability. The first positive progress value of a
 * run pops the bar in with a scale tween and picks the segment count from the ability's duration.
 * It then activates those bars, collects their fill images and narrows the container. Later
 * positive values only spread the fill across the segments. A zero or negative value after that
 * shrinks the bar away and hides every segment, and an ability change hides it at once and swaps
 * the icon.
 */
using DG.Tweening;
using Entitas;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class AbilityBarStateViewBehaviour : BaseUI, IAbilityDurationProgressListener, IAbilityChangedListener
    {
        /// <summary>
        /// Vertical inset applied to both edges, plus the widths of the first, last and each middle
        /// segment.
        /// </summary>
        [Serializable]
        private class ContainerData
        {
            public RectTransform RT;
            public float yOffset = 5;
            public float startBarSize = 130;
            public float endBarSize = 97;
            public float maxMiddleBarSize = 95;
        }

        [SerializeField] private ContainerData Container;
        [SerializeField] private Image Icon;
        [SerializeField] private List<GameObject> bars;

        private List<GameObject> visibleBars;
        private List<Image> fillings;

        private int numberOfBarsToShow;
        private Tweener fadeTween;

        private float maxTimeLeft;

        /// <summary>
        /// Share of the whole that one segment covers, such as 0.25 for four segments.
        /// </summary>
        private float eachImageFillAmount;

        private bool isInitialized;

        protected override void Setup()
        {
            var entity = Contexts.sharedInstance.game.CreateEntity();
            entity.AddAbilityChangedListener(this);
            entity.AddAbilityDurationProgressListener(this);
        }

        public void OnAbilityChanged(string assetName)
        {
            gameObject.SetActive(false);
            HideAbilityBar();
            Icon.sprite = SettingsService.GetSetting<AbilityAssetsSettings>().GetSprite(assetName);
        }

        private void SetContainerSize()
        {
            Container.RT.offsetMin = new Vector2(0, Container.yOffset);
            Container.RT.offsetMax = new Vector2(0, -Container.yOffset);

            // Horizontal offsets are zeroed first so this is the full width before any narrowing.
            float width = Container.RT.rect.width;
            float minWidth = Container.startBarSize + Container.endBarSize + Container.maxMiddleBarSize * (numberOfBarsToShow - 2);

            // Surplus width is taken equally off both sides: width 400 with three segments gives
            // minWidth 322 and remainingWidth -78, so each edge moves in 39, leaving 322.
            if (width > minWidth)
            {
                float remainingWidth = minWidth - width;
                Container.RT.offsetMin = new Vector2(-remainingWidth * 0.5f, Container.yOffset);
                Container.RT.offsetMax = new Vector2(remainingWidth * 0.5f, -Container.yOffset);
            }
        }

        public void OnAbilityDurationProgress(GameEntity entity, float CurrentDuration)
        {
            if (CurrentDuration > 0)
            {
                gameObject.SetActive(true);

                if (!isInitialized)
                {
                    transform.localScale = Vector3.zero;

                    // The running scale tween is killed so grow and shrink tweens never act
                    // together.
                    if (fadeTween != null)
                        fadeTween.Kill();

                    fadeTween = transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);

                    // Ceiling of the duration capped at the number of bar objects, so 3.2 gives 4
                    // segments when four bars exist.
                    numberOfBarsToShow = Mathf.Clamp(Mathf.CeilToInt(entity.abilityDuration.Duration),0, bars.Count);

                    eachImageFillAmount = 1f / numberOfBarsToShow;

                    SetAbilityBar();
                }

                SetFillings(CurrentDuration);
            }
            else if (isInitialized)
            {
                isInitialized = false;

                if (fadeTween != null)
                    fadeTween.Kill();

                // Deactivating and hiding wait for the shrink tween so the bar stays visible while
                // it scales down.
                fadeTween = transform.DOScale(0, 0.5f).SetEase(Ease.OutBack).OnComplete(() => { gameObject.SetActive(false); HideAbilityBar(); });
            }
        }

        private void SetAbilityBar()
        {
            ShowProperBars();

            GetAllFillings();

            SetContainerSize();
        }

        private void HideAbilityBar()
        {
            bars.ForEach(bar => { bar.SetActive(false); });
        }

        private List<GameObject> GetBarsThatShouldBeVisible()
        {
            var visibleBars = new List<GameObject>();
            // The first and last bar objects are always the end caps, with bars 1 to
            // numberOfBarsToShow - 2 between them; four segments use bars 0, 1, 2 and the last
            // bar.
            visibleBars.Add(bars[0]);

            for (int i = 1; i < numberOfBarsToShow - 1; i++)
                visibleBars.Add(bars[i]);

            visibleBars.Add(bars[bars.Count - 1]);

            return visibleBars;
        }

        private void GetAllFillings()
        {
            fillings = new List<Image>();

            foreach (var bar in visibleBars)
            {
                // Only active bars count, and each needs a child named Fill carrying an Image.
                if (bar.activeSelf)
                {
                    var filling = bar.transform.Find("Fill").GetComponent<Image>();
                    fillings.Add(filling);                   
                }
            }
        }

        private void SetFillings(float durationLeft)
        {
            // Segments below hangingFillCount are full, the one at it is partial, later ones are
            // empty. Four segments with 2.5 left: rate 0.625, hangingFillCount 2, partial (0.625 -
            // 0.5) * 4 = 0.5.
            float rate = Mathf.Clamp01(durationLeft / numberOfBarsToShow);
            int fillingsCount = fillings.Count;
            // A rate of 1 or more makes this equal the count, so no index matches it and every
            // segment is full.
            int hangingFillCount = rate >= 1f ? fillingsCount : Mathf.FloorToInt(rate * fillingsCount) % fillingsCount;

            for (int i = 0; i < fillings.Count; i++)
            {
                if (i == hangingFillCount)
                {
                    float partialFill = (rate - eachImageFillAmount * hangingFillCount) * numberOfBarsToShow;
                    fillings[i].fillAmount = partialFill;
                }
                else if (i > hangingFillCount)
                {
                    fillings[i].fillAmount = 0;
                }
                else
                {
                    fillings[i].fillAmount = 1;
                }
            }
        }

        private void ShowProperBars()
        {
            visibleBars = GetBarsThatShouldBeVisible();

            foreach (var bar in visibleBars)
            {
                bar.SetActive(true);
            }

            isInitialized = true;
        }
    }
}
