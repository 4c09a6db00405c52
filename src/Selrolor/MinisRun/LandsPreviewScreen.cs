/*
 * Shows one land preview card per trophy level in a snapping horizontal scroll. SetData stores the
 * trophy levels and the player's current level, builds the cards once, initialises the scroll and
 * jumps to FocusId. While the screen is clickable, Update follows the nearest page; when the page
 * changes, only cards within PREVIEWS_ON_THE_SIDES of it stay active, the go or locked panel is
 * chosen and parallax is turned on for the current card alone. The go button starts the game with
 * the current card's land.
 */
using System.Collections.Generic;
using System.Linq;

using I2.Loc;


using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class LandsPreviewScreen : BaseScreen
    {
        /// <summary>
        /// With 1, page 3 keeps cards 2, 3 and 4 active and hides the rest.
        /// </summary>
        private const int PREVIEWS_ON_THE_SIDES = 1;

        [Header("Screen")]

        [SerializeField]
        private LandPreviewCard previewCardPrefab;
        [SerializeField]
        private Transform previewsContainer;
        [SerializeField]
        private ScrollSnapRect scrollSnapRect;
        [SerializeField]
        private GameObject goPart;
        [SerializeField]
        private GameObject lockedPart;
        [SerializeField]
        private Button goButton;
        [SerializeField]
        private TextMeshProUGUI trophyLevelText;
        [SerializeField]
        private HorizontalLayoutSpacer horizontalLayoutSpacer;

        /// <summary>
        /// Index of the card to open on; it must be set before SetData, which uses it for the first
        /// page and for the load order.
        /// </summary>
        public int FocusId { get; set; }
        public override ScreenId Id { get { return ScreenId.LevelPreviewScreen; } }

        private List<LandPreviewCard> previewCards = null;
        private List<TrophyLevelsBalancingData> trophyLevels;
        private int currentTrophyLevel;
        /// <summary>
        /// Starts at -1 so the first UpdateSelection always applies.
        /// </summary>
        private int currentPage = -1;

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            if (parameters == null)
            {
                return;
            }
            trophyLevels = parameters.uITrophyProgressionListResponse.List;
            currentTrophyLevel = parameters.uITrophyProgressionStateResponse.Data.CurrentLevel;

            // Cleared first so repeated SetData calls leave a single listener.
            goButton.onClick.RemoveAllListeners();
            goButton.onClick.AddListener(GoClicked);

            CurrencyAndExperienceHelper.CloseScreen();
            // The cards must exist before the scroll is initialised and paged.
            CreateLandPreviews();
            scrollSnapRect.Init();
            scrollSnapRect.SetPage(FocusId);
            UpdateSelection(FocusId);
        }

        void Update()
        {
            if (!IsClickable)
            {
                return;
            }

            if (previewCards != null && previewCards.Count > 0)
            {
                RefreshCurrentCardParallaxEffect();
                UpdateSelection(scrollSnapRect.GetNearestPage());
            }
        }

        private void UpdateSelection(int closestPage)
        {
            if (closestPage == currentPage)
            {
                return;
            }
            currentPage = closestPage;
            UpdateCardsVisibility();
            RefreshOverlay();
        }

        private void UpdateCardsVisibility()
        {
            for (int i = 0; i < previewCards.Count; i++)
            {
                if (Mathf.Abs(currentPage - i) <= PREVIEWS_ON_THE_SIDES)
                {
                    previewCards[i].container.SetActive(true);
                }
                else
                {
                    previewCards[i].container.SetActive(false);
                }
            }
        }

        private void RefreshCurrentCardParallaxEffect()
        {
            // Skipped before the cards exist or when the page index is past the end.
            if (previewCards == null || currentPage >= previewCards.Count || previewCards[currentPage] == null)
            {
                return;
            }
            const bool turnOnCurrent = true;
            // Here parallax needs the current trophy level to be strictly above the card's level;
            // at an equal level it stays off.
            bool levelLocked = currentTrophyLevel <= trophyLevels[currentPage].Level;
            previewCards[currentPage].SetParallax
                    (
                        turnOnCurrent && !levelLocked
                    );
        }

        private void RefreshOverlay()
        {
            // The go panel shows once the current level reaches the card's unlock level; the level
            // text is 1-based, so unlock level 0 displays 1.
            bool levelLocked = currentTrophyLevel < previewCards[currentPage].UnlockTrophyLevel;
            goPart.SetActive(!levelLocked);
            lockedPart.SetActive(levelLocked);

            trophyLevelText.text = (previewCards[currentPage].UnlockTrophyLevel + 1).ToString();

            RefreshAllCardsParallaxEffect();
        }

        private void RefreshAllCardsParallaxEffect()
        {
            for (int i = 0; i < previewCards.Count; i++)
            {
                bool turnOn = (i == currentPage);
                bool levelLocked = currentTrophyLevel <= trophyLevels[i].Level;
                previewCards[i].SetParallax
                    (
                        turnOn && !levelLocked
                    );
            }
        }

        private void GoClicked()
        {
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isLandsPreviewScreen = true;
            uiEntity.AddUIStartIngameWithLand(previewCards[currentPage].AssignedLand);
        }

        private void CreateLandPreviews()
        {
            // Cards are built only on the first SetData; later calls reuse them with the lock
            // state from that first build.
            if (previewCards != null)
            {
                return;
            }
            previewCards = new List<LandPreviewCard>();
            horizontalLayoutSpacer.AdjustSpacing();

            foreach (var trophyLevel in trophyLevels)
            {
                var previewObj = Instantiate(previewCardPrefab);
                previewObj.transform.SetParent(previewsContainer);
                previewObj.transform.localPosition = Vector3.zero;
                previewObj.transform.localScale = Vector3.one;

                previewCards.Add(previewObj);

                // A card is locked while the current trophy level is below its level.
                previewObj.SetData(trophyLevel.LAND, trophyLevel.Level, currentTrophyLevel < trophyLevel.Level);
            }
            int trophyLevelsCount = previewCards.Count;
            // Number of steps outward from FocusId to load. With 5 cards and FocusId 1, 1 ≤ 2
            // gives 4 steps, loading card 0 and then cards 2, 3 and 4; FocusId 4 also gives 4
            // steps, down to card 0. The count always reaches the far end, so every card is
            // loaded, nearest first.
            int previewCardsLoadCount = FocusId <= trophyLevelsCount / 2
                ? trophyLevelsCount - FocusId
                : FocusId;

            // The focused card's preview is requested before its neighbours.
            previewCards[FocusId].LoadPreview();

            for (int i = 1; i <= previewCardsLoadCount; i++)
            {
                if (FocusId - i >= 0)
                {
                    previewCards[FocusId - i].LoadPreview();
                }
                if (FocusId + i < previewCards.Count)
                {
                    previewCards[FocusId + i].LoadPreview();
                }
            }

            // Rebuilds the layout now so the card positions are valid before the scroll is
            // initialised.
            LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)previewsContainer);
        }
    }
}
