/*
 * Drives one daily mission row. SetData stores the mission, then fills the title, icon, progress
 * counter, gauge and claimed-state visibility, and re-inits the reward child. While
 * isUpdateDateAfterAnim is set, only the data is stored, and OnLateUpdateViewData clears the flag
 * and does the deferred refresh. The go button routes by mission type, through UI entities, to the
 * endless run scene, character or companion selection, or the chest shop. Claim delegates to the
 * reward component, and exchange posts an explanation plus a transaction entity for the mission's
 * group.
 */
using I2.Loc;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class DailyMissionEntry : MonoBehaviour
    {
        [Space(5)]
        [Header("Childs")]
        [SerializeField]
        private TextMeshProUGUI _title;

        [SerializeField]
        private TextMeshProUGUI _completedText;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private TextMeshProUGUI _counter;

        [SerializeField]
        private Image _gaugeFillImage;

        [SerializeField]
        private GameObject _claimButton;

        [SerializeField]
        private GameObject _goToButton;

        [SerializeField]
        private GameObject _completeIcon;

        [SerializeField]
        private DailyMissionReward _reward;

        [SerializeField]
        private GameObject _fade;

        [SerializeField]
        private GameObject _rewardCollectedText;

        private DailyMissionData _data;

        /// <summary>
        /// -1 means no mission has been applied yet; IsSameMission treats that state as a match.
        /// </summary>
        private int missionId = -1;

        private Animator dailyMissionAnimator;

        /// <summary>
        /// When true, SetData keeps the new data but leaves the visuals untouched until
        /// OnLateUpdateViewData runs.
        /// </summary>
        public bool isUpdateDateAfterAnim = false;

        public void SetData(DailyMissionData data)
        {
            _data = data;
            if (isUpdateDateAfterAnim)
                return;
            missionId = data.GetMissionDataId();
            SetTitle();
            SetIcon();
            SetCounter();
            SetElementsVisibility();
            _reward.Init(data);
        }

        public bool IsSameMission(int missionToCompare)
        {
            // An entry that has never been filled matches any mission id.
            return missionId == -1 || missionToCompare == missionId;
        }

        private void SetTitle()
        {
            if (_data == null)
                return;
            // A null or empty translation is shown as an empty title.
            string translation = I2.Loc.LocalizationManager.GetTranslation(_data.MissionData.Title, true, 0, true, false, null, null);
            ((TMP_Text)_title).text = (!string.IsNullOrEmpty(translation) ? translation : string.Empty);
        }

        private void SetIcon()
        {
            if (_data == null)
                return;
            DailyMissionsAssetsSettingsSO.DailyMissionIconAsset dailyMissionIcon = SettingsService.GetSetting<DailyMissionsAssetsSettingsSO>().GetDailyMissionIcon(_data.MissionData.DAILYMISSIONTYPE);
            // With no icon asset for this mission type, the previous sprite, scale and offset stay
            // in place.
            if (dailyMissionIcon != null)
            {
                _icon.sprite = dailyMissionIcon.Sprite;
                _icon.transform.localScale = dailyMissionIcon.Size * Vector3.one;
                _icon.rectTransform.anchoredPosition = dailyMissionIcon.Offset;
            }
        }

        private void SetCounter()
        {
            if (_data == null)
                return;
            int val = _data.CurrentProgress;
            int num = _data.MissionData.Dailymissiongoal;
            // Progress is clamped to the goal, so progress 7 with goal 5 reads "5/5" and fills the
            // gauge to 1; progress 2 with goal 5 reads "2/5" and fills 0.4.
            int value = Mathf.Min(val, num);
            ((TMP_Text)_counter).text = $"{NumbersHelper.GetNumberSplitedBySpaces(value)}/{NumbersHelper.GetNumberSplitedBySpaces(num)}";
            _gaugeFillImage.fillAmount = (float)value / (float)num;
        }

        private void SetElementsVisibility()
        {
            if (_data == null)
                return;
            // Unclaimed missions show claim when progress has reached the goal and go otherwise,
            // so exactly one of the two is shown. A claimed mission shows neither, swaps the title
            // for the completed text, and hides the reward.
            _claimButton.SetActive(!_data.IsClaimed && !(_data.CurrentProgress < _data.MissionData.Dailymissiongoal));
            _goToButton.SetActive(!_data.IsClaimed && _data.CurrentProgress < _data.MissionData.Dailymissiongoal);
            _completeIcon.SetActive(_data.IsClaimed);
            ((Component)_title).gameObject.SetActive(!_data.IsClaimed);
            ((Component)_completedText).gameObject.SetActive(_data.IsClaimed);
            _fade.SetActive(_data.IsClaimed);
            _rewardCollectedText.SetActive(_data.IsClaimed);
            ((Component)_reward).gameObject.SetActive(!_data.IsClaimed);
        }

        public void OnGoButtonPressed()
        {
            if (_data == null)
                return;
            // Every collect, destroy and play type leads to the endless run; upgrade and chest
            // types open their screens; any other type does nothing.
            switch (_data.MissionData.DAILYMISSIONTYPE)
            {
                case DailyMissionType.Destroy_Obstacles:
                case DailyMissionType.Play_Missions:
                case DailyMissionType.Play_Run:
                case DailyMissionType.Collect_BoosterMagnet:
                case DailyMissionType.Collect_BoosterSpeedup:
                case DailyMissionType.Collect_BoosterGiant:
                case DailyMissionType.Collect_BoosterScoreMultipier:
                case DailyMissionType.Collect_BoosterUpgradeScore:
                case DailyMissionType.Collect_BoosterStamina:
                case DailyMissionType.Collect_BossterBigStamina:
                case DailyMissionType.Collect_Coins:
                case DailyMissionType.Collect_CoinsBig:
                case DailyMissionType.Collect_Score:
                case DailyMissionType.Collect_ScoreJelly:
                case DailyMissionType.Collect_ScoreIceCream:
                case DailyMissionType.Collect_ScoreCake:
                case DailyMissionType.Collect_ScoreFruit:
                case DailyMissionType.Collect_ScoreCandy:
                case DailyMissionType.Collect_ScoreTasty:
                case DailyMissionType.Collect_ScoreJellyMedium:
                case DailyMissionType.Collect_ScoreIceCreamMedium:
                case DailyMissionType.Collect_ScoreCakeMedium:
                case DailyMissionType.Collect_ScoreFruitMedium:
                case DailyMissionType.Collect_ScoreCandyMedium:
                case DailyMissionType.Collect_ScoreTastyMedium:
                case DailyMissionType.Collect_ScoreJellyBig:
                case DailyMissionType.Collect_ScoreIceCreamBig:
                case DailyMissionType.Collect_ScoreCakeBig:
                case DailyMissionType.Collect_ScoreFruitBig:
                case DailyMissionType.Collect_ScoreCandyBig:
                case DailyMissionType.Collect_ScoreTastyBig:
                    GoToEndlessMode();
                    break;
                case DailyMissionType.Upgrade_Character:
                    GoToCharSelectScreen();
                    break;
                case DailyMissionType.Upgrade_Companion:
                    GoToCompSelectScreen();
                    break;
                case DailyMissionType.Open_Chests:
                    GoToShopScreen();
                    break;
                default:
                    break;
            }
        }

        public void OnClaimButtonPressed()
        {
            if (_data == null)
                return;
            _reward.GetReward(_data);
        }

        /// <summary>
        /// Sets the target level, then either sends a go-back input when the world select screen is
        /// the HUD, or asks the home screen to open PvE; with any other HUD nothing is sent.
        /// </summary>
        private void GoToWorldSelectScreen(DailyMissionType missionType)
        {
            DailyMissionsHelper.TargetLevelId = DailyMissionsHelper.GetBestLevelId(missionType);
            BaseDialog baseDialog = Contexts.sharedInstance.uI.uIEntity.hUD.hud;
            if (baseDialog is WorldSelectScreen)
            {
                InputEntity inputEntity = Contexts.sharedInstance.input.CreateEntity();
                inputEntity.isInput = true;
                inputEntity.isGoBack = true;
            }
            else if (baseDialog is HomeScreen)
            {
                UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
                uIEntity.isHomeScreen = true;
                uIEntity.isUIOpenPvE = true;
            }
        }

        private void GoToEndlessMode()
        {
            // The gameplay type is set before the scene change is requested.
            SettingsService.SettingsSO.GameplayType = GameplayType.EndlessRun;
            UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
            uIEntity.AddChangeScene("ingame", false);
        }

        private void GoToCharSelectScreen()
        {
            UIEntity properScreenAction = GetProperScreenAction();
            if (properScreenAction != null)
            {
                properScreenAction.isUIOpenCharSelection = true;
            }
        }

        private void GoToCompSelectScreen()
        {
            UIEntity properScreenAction = GetProperScreenAction();
            if (properScreenAction != null)
            {
                properScreenAction.isUIOpenCompSelection = true;
            }
        }

        private void GoToShopScreen()
        {
            UIEntity properScreenAction = GetProperScreenAction();
            if (properScreenAction != null)
            {
                properScreenAction.AddUIOpenShop(ShopGroupType.Chests);
            }
        }

        private UIEntity GetProperScreenAction()
        {
            // Creates a UI entity tagged with the current HUD screen kind, home or world select,
            // for the caller to add the open request to. For any other HUD the new entity is
            // marked destroyed and null is returned, so callers skip the request. Null is also
            // returned when there is no HUD.
            if (Contexts.sharedInstance != null && Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity.hasHUD && Contexts.sharedInstance.uI.uIEntity.hUD.hud != null)
            {
                UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
                BaseDialog baseDialog = Contexts.sharedInstance.uI.uIEntity.hUD.hud;
                if (baseDialog is HomeScreen)
                {
                    uIEntity.isHomeScreen = true;
                    return uIEntity;
                }
                if (baseDialog is WorldSelectScreen)
                {
                    uIEntity.isWorldSelectScreen = true;
                    return uIEntity;
                }
                uIEntity.isDestroyed = true;
            }
            return null;
        }

        public void OnExchangeDailyMissionPressed()
        {
            if (Contexts.sharedInstance != null && Contexts.sharedInstance.uI != null && Contexts.sharedInstance.state != null)
            {
                UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
                uIEntity.isUIAction = true;
                uIEntity.AddUIDisplayExplanation(ExplanationType.ExchangeDailyMission);

                StateContext state = Contexts.sharedInstance.state;
                StateEntity transactionEntity = state.CreateEntity();
                // The transaction entity carries the mission group to exchange, next to the
                // explanation dialog request.
                transactionEntity.AddBoughtDailyMissionExchange(_data.MissionData.DAILYMISSIONGROUP);
                transactionEntity.isTransaction = true;
            }
        }

        public void Animate(string animateState)
        {
            // The Animator is looked up once, on first use, and cached.
            if(dailyMissionAnimator == null)
            {
                dailyMissionAnimator = GetComponent<Animator>();
            }
            dailyMissionAnimator.Play(animateState);
        }

        public void OnLateUpdateViewData()
        {
            // The flag must be cleared first, or SetData would return early and skip the refresh
            // again.
            isUpdateDateAfterAnim = false;
            SetData(_data);
        }
    }
}
