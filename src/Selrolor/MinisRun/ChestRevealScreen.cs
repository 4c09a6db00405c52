/*
 * Drives the chest opening screen. SetData snaps the layout to Enter, resets the skip button,
 * reads owned coins, gems, characters, companions and the chest rewards, and arms the hint hand.
 * Each tap goes through OnTapButton: the first tap opens reward 0, and later taps first
 * force-finish the current view's animation, advancing to the next reward or finishing only once
 * it is done. OpenNextReward shows the view matching the reward type and moves chest and
 * backgrounds between the Enter, Center and Corner layouts. FinishOpening, reached by the last tap
 * or the skip button, requests closing and clears isScreenDisplayed.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class ChestRevealScreen : BaseScreen
    {
        /// <summary>
        /// Layout keys. Each state that is used needs an entry in states, or the dictionary lookup
        /// in ChangeState throws.
        /// </summary>
        enum State { Enter, Center, Corner }

        [Header("Chest Reveal Screen")]
        [OdinSerialize] Dictionary<State, StateSettings> states;
        [SerializeField] RectTransform backgrounds;
        [SerializeField] CanvasGroup otherParts;
        [SerializeField] GameObject RewardsContainer;
        [SerializeField] GameObject OpeningPart;
        [SerializeField] Button TapButton;
        [SerializeField] Button SkipButton;

        [Header("--OtherParts")]
        [SerializeField] CRGeneralEffects generalEffectsPart;
        [SerializeField] CRHints openHintsPart;
        [SerializeField] CRChest chestPart;

        [Header("--RewardsParts")]
        [SerializeField] CRNewReward newRewardPart;
        [SerializeField] CRCharReward charRewardPart;
        [SerializeField] CRCurrencyReward currencyRewardPart;
        [SerializeField] CRCompReward companionRewardPart;

        private int ownedCoins;
        private int ownedGems;
        private List<GeneratedReward> rewardsData;
        private List<CSCharacterData> charsData;
        private List<CSCompanionData> companionsData;
        private State currentState;
        /// <summary>
        /// Index into rewardsData of the reward being shown.
        /// </summary>
        private int currentRewardId;
        /// <summary>
        /// False until the first accepted tap; until then RefreshScreen only arms the hint hand.
        /// </summary>
        private bool isAnimationPlayed;
        /// <summary>
        /// Set by the character or companion check when the new-reward part is shown, and consumed
        /// once by RefreshScreen.
        /// </summary>
        private bool wasNewCharacterDisplayed;
        private Tweener unlockTween;
        private bool isTutorialChest;
        /// <summary>
        /// Guards SetData against reentry and gates taps. It is set in SetData and cleared only by
        /// FinishOpening.
        /// </summary>
        private bool isScreenDisplayed = false;
        private bool isNew = true;

        public override ScreenId Id => ScreenId.ChestRevealScreen;
        public bool isgettingChestReward { get; set; }

        /// <summary>
        /// isgettingChestReward is true while the screen is enabled, and the rewards container
        /// stays hidden until the first reward opens.
        /// </summary>
        private void OnEnable()
        {
            RewardsContainer.SetActive(false);
            isgettingChestReward = true;
        }

        private void OnDisable()
        {
            // Instantiated reward objects are destroyed so that nothing from this chest remains
            // when the screen returns.
            charRewardPart.DestroyCharCard();
            companionRewardPart.DestroyCompCard();
            isgettingChestReward = false;
        }

        private void OnDestroy()
        {
            TapButton.onClick.RemoveAllListeners();
        }

        public override void SetData(UIEntity parameters)
        {
            // A second SetData call while a reveal is running is ignored.
            if (isScreenDisplayed)
                return;
            // The instant change snaps chest and backgrounds to the Enter layout with zero-length
            // tweens.
            ChangeState(State.Enter, true);
            OpeningPart.GetComponent<CanvasGroup>().alpha = 1;
            OpeningPart.gameObject.SetActive(true);
            SkipButton.gameObject.SetActive(false);
            // Scale 0 plus being inactive keeps the skip button out of view until ShowSkipButton.
            // Listeners are replaced rather than added, so repeated opens do not stack calls.
            SkipButton.transform.localScale = Vector3.zero;
            SkipButton.onClick.RemoveAllListeners();
            SkipButton.onClick.AddListener(SkipOpening);

            isScreenDisplayed = true;
            base.SetData(parameters);
            // isNew is forced true before the hints are set up, so an armed hand first uses the
            // centre position.
            isNew = true;
            isTutorialChest = CheckIfTutorialWasPlayed();
            openHintsPart.Setup(isNew, isTutorialChest);

            if (parameters != null)
            {
                // The tap listener is rebound for the same reason, so each tap reaches OnTapButton
                // once.
                TapButton.onClick.RemoveAllListeners();
                TapButton.onClick.AddListener(OnTapButton);

                ownedCoins = parameters.uITotalCoinsResponse.Amount;
                ownedGems = parameters.uITotalGemsResponse.Amount;
                charsData = parameters.uICharListResponse.CharDataList;
                companionsData = parameters.uICompanionListResponse.CompDataList;

                // Without a chest reward response, the screen closes itself at once.
                if (parameters.hasUIChestRewardResponse)
                {
                    rewardsData = parameters.uIChestRewardResponse.Rewards;
                    ChestData chestData = parameters.uIChestRewardResponse.Chest;
                    isAnimationPlayed = false;

                    chestPart.SetData(chestData);
                    // rewardsData must hold at least one reward, since the first tap opens index 0
                    // unconditionally. With isAnimationPlayed still false, this call only sets
                    // index 0 and arms the hand.
                    RefreshScreen(0);
                }
                else
                {
                    BaseDialog currentDialog = uiContext.GetDialog<ChestRevealScreen>();
                    uiContext.CloseDialog(currentDialog);
                }
            }
        }

        private void OnTapButton()
        {
            if (IsClickable && isScreenDisplayed)
            {
                // Any accepted tap hides the hand; the paths that do not advance arm it again.
                openHintsPart.DeactivateHand();

                if (!isAnimationPlayed)
                {
                    // The skip button is withheld while the in-game chest tutorial conditions
                    // hold.
                    if (!IsTimeToShowGoButtonImmediatelly())
                    {
                        ShowSkipButton();
                    }
                    isAnimationPlayed = true;
                    // currentRewardId is still 0 here, so this opens the first reward.
                    RefreshScreen(this.currentRewardId);
                }
                else
                {

                    // A reward has one type, so at most one of these three checks applies. An
                    // unfinished animation is completed instead of advancing, so a fast tap skips
                    // the animation rather than the reward.
                    if (IsRewardContainChar(rewardsData[currentRewardId]))
                    {
                        if (!charRewardPart.IsAnimationFinished())
                        {
                            charRewardPart.ForceFinishAnimation();
                            chestPart.StopEffect();
                            openHintsPart.ActivateHandIfInTutorial();
                            return;
                        }
                    }

                    if (IsRewardContainCompanion(rewardsData[currentRewardId]))
                    {
                        if (!companionRewardPart.IsAnimationFinished())
                        {
                            companionRewardPart.ForceFinishAnimation();
                            chestPart.StopEffect();
                            openHintsPart.ActivateHandIfInTutorial();
                            return;
                        }
                    }

                    if (IsRewardContainCurrency(rewardsData[currentRewardId]))
                    {
                        if (!currencyRewardPart.IsAnimationFinished())
                        {
                            currencyRewardPart.ForceFinishAnimation();
                            chestPart.StopEffect();
                            openHintsPart.ActivateHandIfInTutorial();
                            return;
                        }
                    }

                    // For example, with 3 rewards a tap while index 2 is shown finishes the
                    // opening, while at index 0 or 1 it opens the next reward.
                    if (currentRewardId + 1 >= rewardsData.Count)
                    {
                        FinishOpening();
                    }
                    else
                    {
                        RefreshScreen(currentRewardId + 1);
                    }
                }
            }
        }

        private void SkipOpening()
        {
            if (!IsClickable)
                return;
            if (!isScreenDisplayed)
                return;
            FinishOpening();
        }

        private void FinishOpening()
        {
            // Closing is requested by creating a UI entity flagged both as this screen and as a
            // close request.
            UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
            entity.isChestRevealScreen = true;
            entity.isCloseScreen = true;
            chestPart.StopEffect();
            generalEffectsPart.StopParticles();
            // Clearing this turns later taps and skip clicks into no-ops and lets the next SetData
            // run.
            isScreenDisplayed = false;
        }

        private void ShowSkipButton()
        {
            SkipButton.gameObject.SetActive(true);
            SkipButton.transform.localScale = Vector3.one;
            // From() turns the fade into a fade-in from alpha 0 to the image's current alpha over
            // half a second, on unscaled time.
            SkipButton.GetComponent<Image>().DOFade(0, 0.5f).From().SetUpdate(true);
        }

        private void RefreshScreen(int currentReward)
        {
            this.currentRewardId = currentReward;
            if (isAnimationPlayed)
            {
                OpenNextReward();
                // Checked after OpenNextReward, because that call is what sets the flag for a new
                // character or companion.
                if (wasNewCharacterDisplayed)
                {
                    wasNewCharacterDisplayed = false;
                    // Creates the UI entity flagged isUINewCharacterFromChest, then hides the
                    // rewards counter and the tap prompt.
                    uiContext.CreateEntity().isUINewCharacterFromChest = true;
                    chestPart.RewardsCounter.Hide();
                    openHintsPart.HideTapToContinue();
                }
            }
            openHintsPart.ActivateHandIfInTutorial();
        }

        private void OpenNextReward()
        {
            // Views from the previous reward are destroyed before the next one is built.
            charRewardPart.DestroyCharCard();
            companionRewardPart.DestroyCompCard();
            RewardsContainer.SetActive(true);
            chestPart.PlayOpeningAnimation();
            // PlayParticles ignores calls after the first, so the particles start with the first
            // reward and keep running.
            generalEffectsPart.PlayParticles();
            // The counter shows the rewards left after this one: 5 rewards at index 1 gives 3. At
            // the last index it is 0, and the chest's inside light is hidden below.
            chestPart.RewardsCounter.Update(rewardsData.Count - 1 - currentRewardId);
            // Each check activates its view when the type matches and deactivates it otherwise, so
            // only the matching view stays visible.
            CheckCharPartsReward(rewardsData[currentRewardId]);
            CheckCompPartsReward(rewardsData[currentRewardId]);
            CheckCurrencyReward(rewardsData[currentRewardId]);
            PlayRevealSound();
            
            if(rewardsData.Count - 1 - currentRewardId <= 0)
            {
                chestPart.InsideLight.HideLight();
            }
        }

        private void ChangeState(State state, bool instant = false)
        {
            this.currentState = state;
            StateSettings settings = states[state];
            // Four tweens of 0.5 s on unscaled time, or of zero length when instant.
            chestPart.transform.DOScale(settings.chestScale, instant ? 0 : 0.5f).SetUpdate(true);
            chestPart.Rect.DOAnchorPos(settings.chestPosition, instant ? 0 : 0.5f, false).SetUpdate(true);
            backgrounds.DOScale(settings.backgroundScale, instant ? 0 : 0.5f).SetUpdate(true);
            backgrounds.DOAnchorPos(settings.backgroundPostion, instant ? 0 : 0.5f, false).SetUpdate(true);
        }

        private void PlayRevealSound()
        {
            GeneratedReward currentReward = rewardsData[currentRewardId];
            if (IsRewardContainChar(currentReward) || IsRewardContainCompanion(currentReward))
            {
                // Sounds are requested by adding a PlaySoundEffect to a new state entity.
                Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect("chest_open_character");
            }
            else
            {
                // For other rewards, index 1 plays the gems sound and any other index plays the
                // coins sound.
                if (currentReward.Index == 1)
                {
                    Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect("chest_open_gems");
                }
                else
                {
                    Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect("chest_open_coins");
                }
            }
        }

        private bool IsRewardContainChar(GeneratedReward reward)
            => reward.Type == ItemType.Character;


        private void CheckCharPartsReward(GeneratedReward reward)
        {
            if (IsRewardContainChar(reward))
            {
                charRewardPart.gameObject.SetActive(true);
                // The character is matched by Name against the reward's OptionalName, and Find
                // returns the first match.
                CSCharacterData char_ = charsData.Find(ch => ch.Name.Equals(reward.OptionalName));
                charRewardPart.SetData(reward, char_, chestPart.Rect);
                generalEffectsPart.PlayFlahEffect(); 
                // When the new-reward part is shown, the chest moves to the Center layout and this
                // view is hidden. Otherwise the chest goes to Corner and the view is shown.
                bool newCharacter = newRewardPart.ShowIfNeeded(reward, char_);
                if (newCharacter)
                {
                    wasNewCharacterDisplayed = true;
                    //show char in center
                    this.ChangeState(State.Center);
                    charRewardPart.Hide();
                }
                else
                {
                    ChangeState(State.Corner);
                    charRewardPart.UnHide();
                }
                isNew = reward.IsNew;
            }
            else
            {
                charRewardPart.gameObject.SetActive(false);
            }
        }

        private bool IsRewardContainCompanion(GeneratedReward reward)
            => reward.Type == ItemType.Companion;

        private void CheckCompPartsReward(GeneratedReward reward)
        {
            if (IsRewardContainCompanion(reward))
            {
                companionRewardPart.gameObject.SetActive(true);
                // Companions are matched the same way, by Name against OptionalName.
                CSCompanionData comp_ = companionsData.Find(comp => comp.Name.Equals(reward.OptionalName));
                companionRewardPart.SetData(reward, comp_, chestPart.Rect);
                generalEffectsPart.PlayFlahEffect();
                // Branches as for characters and sets the same wasNewCharacterDisplayed flag.
                bool newCompanion = newRewardPart.ShowIfNeeded(reward, null, comp_);
                if (newCompanion)
                {
                    wasNewCharacterDisplayed = true;
                    //show char in center
                    this.ChangeState(State.Center);
                    companionRewardPart.Hide();
                }
                else
                {
                    ChangeState(State.Corner);
                    companionRewardPart.UnHide();
                }
                isNew = reward.IsNew;
            }
            else
            {
                companionRewardPart.gameObject.SetActive(false);
            }
        }

        private bool IsRewardContainCurrency(GeneratedReward reward)
            => reward.Type == ItemType.Currency;

        private void CheckCurrencyReward(GeneratedReward reward)
        {
            if (IsRewardContainCurrency(reward))
            {
                currencyRewardPart.gameObject.SetActive(true);
                // Index 0 uses owned coins as the starting amount, and any other index uses owned
                // gems.
                int ownedAmount = rewardsData[currentRewardId].Index == 0 ? ownedCoins : ownedGems;
                currencyRewardPart.SetData(reward, ownedAmount, chestPart.Rect);
                generalEffectsPart.PlayFlahEffect();
                newRewardPart.ShowIfNeeded(reward);
                // otherParts is made fully visible for currency rewards, which always use the
                // Corner layout.
                otherParts.alpha = 1;
                ChangeState(State.Corner);
                isNew = false;
            }
            else
            {
                currencyRewardPart.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// True only when the end tutorial is not yet unlocked, the current HUD is an IngameHUD,
        /// and either auto-select tutorial is available. Each null check guards the access that
        /// follows it.
        /// </summary>
        private bool IsTimeToShowGoButtonImmediatelly() 
        {
            bool isTutorialTurnedOn = !TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial);
            bool isHudScreenContextExisted = this.uiContext != null && uiContext.uIEntity != null;
            bool isHudDisplayed = isHudScreenContextExisted && uiContext.uIEntity.hasHUD;
            bool isIngameHud = isHudDisplayed && uiContext.uIEntity.hUD.hud is IngameHUD;
            bool isChestTutorialTurnedOn = TutorialHelpers.IsTutorialLevelAvailable(TutorialOutgameLevel.AutoSelectCharacter) || TutorialHelpers.IsTutorialLevelAvailable(TutorialOutgameLevel.AutoSelectCompanion);
            return isTutorialTurnedOn && isIngameHud && isChestTutorialTurnedOn;
        }

        private bool CheckIfTutorialWasPlayed()
        {
            // Short-circuit null checks on the game context and world entity. The result is the
            // level's ForceChestReward setting, or false when any link is missing.
            return Contexts.sharedInstance.game != null && Contexts.sharedInstance.game.worldEntity != null && Contexts.sharedInstance.game.worldEntity.hasLevelSettings && Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings.ForceChestReward;
        }
    }

    /// <summary>
    /// Target layout for one State: the DOScale and DOAnchorPos targets for the chest and the
    /// backgrounds.
    /// </summary>
    [Serializable]
    public class StateSettings
    {
        public Vector2 backgroundScale;
        public Vector2 backgroundPostion;
        public Vector2 chestScale;
        public Vector2 chestPosition;
    }
}
