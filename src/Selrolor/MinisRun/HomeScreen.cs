/*
 * Drives the home screen dialog. Start hides an optional background object, keeps the grid
 * button's inspector sprite, hides the video gallery and grid buttons, registers this screen as a
 * save-data and SDK listener, requests a refresh and starts the rate-me and offer coroutines. Most
 * button handlers only create a UI entity that carries a request flag, usually tagged
 * isHomeScreen, and they are ignored while IsClickable is false; the work is done by systems that
 * read those entities. Refreshed data arrives in SetData, which fills the high score,
 * notifications, daily missions, the selected companion and up to three moving characters.
 */
using DG.Tweening;

using TMPro;


using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using VALVATOR;
using Com.Selrolor.Sdk;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Mideno.Common.UI;

namespace Selrolor.MinisRun
{
    public class HomeScreen : BaseDialog, ISaveDataLoadedListener, IO7SdkVideoGalleryListener, IO7SdkManualNewsButtonUpdateListener
    {
        [SerializeField]
        private HSMovingChar firstChar;
        [SerializeField]
        private HSMovingChar secondChar;
        [SerializeField]
        private HSMovingChar thirdChar;
        [SerializeField]
        private HSCompanionBehaviour SelectedCompParent;
        [SerializeField]
        private DailyMissionView DailyMissionView;
        [SerializeField]
        private Notification[] notifications;
        [SerializeField]
        private Image gridButton;
        [SerializeField]
        private Button videosGalleryButton;
        [SerializeField]
        private CanvasGroup HUDOverlay;
        [SerializeField]
        private TextMeshProUGUI highScoreText;
        [SerializeField]
        private SpecialOfferButton specialOfferButton;

        /// <summary>
        /// The grid button's own sprite, captured in Start and restored whenever no custom image
        /// can be shown.
        /// </summary>
        private Sprite gridButtonSprite;

        public override ScreenId Id { get { return ScreenId.HomeScreen; } }

        void Start()
        {
            // Looked up by path under this object and hidden only when it is present.
            var Bg_Candies = transform.Find("Overlay/Bg_Candies");
            if (Bg_Candies)
            {
                Bg_Candies.gameObject.SetActive(false);
            }
            gridButtonSprite = gridButton.sprite;
            UpdateVideoGalleryButton(false);
            UpdateGridButton(false, string.Empty);

            uiContext.CreateEntity().AddSaveDataLoadedListener(this);
            uiContext.CreateEntity().AddValvaTorDataListener(this);
            uiContext.ReplaceValvaTorManualNewsListener(this);

            // Requests a refresh at once rather than waiting for the save-data callback.
            OnDataLoaded();
            StartCoroutine(ShowRateMePopupIfNeeded());
            StartCoroutine(openDialog());
        }

        /// <summary>
        /// Daily offer flow: opens check-in if today is not checked yet and waits until it is, then
        /// waits 3 s and until the home screen is the active screen. Within the limits below it
        /// waits 3 s more and either counts a show or opens the special offer.
        /// </summary>
        IEnumerator openDialog()
        {
            if (!TTCR_CheckInManage.instance.IsTodayChecked)
            {
                // The daily show counter is reset while check-in for today has not happened yet.
                MidenoUserPrefs.SetInt("TodayLoginCount", 0);
                MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.CheckIn);

            }
            yield return new WaitWhile(() =>
            {
                return !TTCR_CheckInManage.instance.IsTodayChecked;
            });
            yield return new WaitForSeconds(3);

            yield return new WaitWhile(() =>
            {
                return !MidenoUtil.instance._stateContext.activeScreen.ScreenId.Equals(ScreenId.HomeScreen);
            });

            // Goes on only with fewer than 3 shows counted today, no show yet in this session, the
            // home screen active, and the tutorial over and not running.
            if (MidenoUserPrefs.GetInt("TodayLoginCount", 0) < 3 && !MidenoUIGlobal.IsfirstShowDialog && MidenoUtil.instance._stateContext.activeScreen.ScreenId.Equals(ScreenId.HomeScreen) && TTCR_Tutorial.isTutorialOver && !TTCR_Tutorial.isTutorialActive)
            {
                
                yield return new WaitForSeconds(3);
                GameObject special;
                // GameObject.Find returns null for missing or inactive objects, so reading
                // activeSelf then throws; the catch turns that case into null too.
                try
                {
                    special = GameObject.Find("SpecialOfferButtonHolder");
                    if (!special.activeSelf)
                        special = null;

                }
                catch
                {
                    special = null;
                }

                GameObject preference;
                try
                {
                    preference = GameObject.Find("PreferenceButton");
                    if (!preference.activeSelf)
                        preference = null;
                }
                catch
                {
                    preference = null;
                }

                // With neither button present, a show is still counted and isoffer is set without
                // opening anything; otherwise the offer opens only while isoffer is false.
                if (special == null && preference == null)
                {
                    var tempInt = MidenoUserPrefs.GetInt("TodayLoginCount", 0);
                    tempInt++;
                    MidenoUIGlobal.IsfirstShowDialog = true;
                    MidenoUserPrefs.SetInt("TodayLoginCount", tempInt);
                    MidenoUserPrefs.SetBool("isoffer", true);
                }
                else if (!MidenoUserPrefs.GetBool("isoffer", false))
                {


                    specialOfferButton.openOffer();
                    
                    var tempInt = MidenoUserPrefs.GetInt("TodayLoginCount", 0);
                    tempInt++;
                    MidenoUIGlobal.IsfirstShowDialog = true;
                    MidenoUserPrefs.SetInt("TodayLoginCount", tempInt);
                    MidenoUserPrefs.SetBool("isoffer", true);

                }
                yield return 0;

            }
        }

        /// <summary>
        /// Private; SetData hands it to the currency bar as the soft-currency callback, and
        /// OnHardCurrencyButton is handed over the same way.
        /// </summary>
        private void OnSoftCurrencyButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.AddUIOpenShop(ShopGroupType.SoftCurrency);
        }

        private void OnHardCurrencyButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.AddUIOpenShop(ShopGroupType.HardCurrency);
        }

        public void OnChestButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.AddUIOpenShop(ShopGroupType.Chests);
        }

        public void OnCharButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.isUIOpenCharSelection = true;
        }

        public void OnGlobeButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.isUIOpenLevelCollection = true;
        }

        public void OnCompButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.isUIOpenCompSelection = true;
        }

        /// <summary>
        /// Routes to character selection, with the same clickability check.
        /// </summary>
        public void OnGoSpecialOfferButton()
        {
            OnCharButton();
        }

        public void OnGoButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.isUIOpenPvE = true;
        }

        public void OnSettingsButton()
        {
            if (!IsClickable)
            {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isHomeScreen = true;
            uiEntity.isUIOpenSettings = true;
        }

        public void OnDailyMissionsButton()
        {
            if (!IsClickable)
            {
                return;
            }
            // Tagged isUIAction instead of isHomeScreen, unlike the other screen requests.
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.isUIOpenDailyMissions = true;
        }

        public void OnEndlessButton()
        {
            if (!IsClickable)
            {
                return;
            }
            // The gameplay type is written to the shared settings before the scene change request
            // is created.
            SettingsService.SettingsSO.GameplayType = GameplayType.EndlessRun;
            var uiEntity = uiContext.CreateEntity();
            uiEntity.AddChangeScene("ingame", false);
        }

        public void OnDataLoaded()
        {
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }

        /// <summary>
        /// The offer button, the high score and the notifications get the data even when it is
        /// null; everything after the null check needs it.
        /// </summary>
        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            specialOfferButton.SetData(parameters);

            SetHighScore(parameters);

            foreach (var notification in notifications)
            {
                if (null == notification)
                {
                    continue;
                }
                notification.SetData(parameters);
            }

            if (parameters == null)
            {
                return;
            }

            if (parameters.hasUICurrentDailyMissionsResponse)
            {
                DailyMissionView.UpdateView(parameters.uICurrentDailyMissionsResponse.DailyMissionsCollection);
            }

            CurrencyAndExperienceHelper.OpenScreenForHomeScreen(OnSoftCurrencyButton, OnHardCurrencyButton);

            // Character 0 is used when no selection response is present.
            int selectedCharId = 0;
            if (parameters.hasUICharSelectedResponse)
            {
                selectedCharId = parameters.uICharSelectedResponse.FirstCharId;
            }

            // -1 means no companion, either because there is no response or because nothing is
            // selected; CreateSelectedCompanion then creates none.
            int selectedCompId = -1;
            if (parameters.hasUICompSelectedResponse)
            {
                selectedCompId = parameters.uICompSelectedResponse.IsSelected ? parameters.uICompSelectedResponse.SelectedCompId : -1;
            }

            CreateSelectedCompanion(parameters.uICompanionListResponse.CompDataList, selectedCompId);

            // Asks the helper for 3 character ids from the selected one. For example, selected 4
            // with [4, 7, 2] puts 4 on the first slot, leaves [7, 2] after the removal, and the
            // second and third slots get 7 and 2; with a shorter list the later slots are hidden.
            List<int> uniqueChars = DataProviderHelper.GetUniqueCharactersStartingFromSelected(selectedCharId, 3);
            firstChar.Init(OnCharButton, uniqueChars[0]);
            uniqueChars.Remove(selectedCharId);

            InitNextCharacter(uniqueChars, secondChar);
            InitNextCharacter(uniqueChars, thirdChar);
        }

        /// <summary>
        /// The HUD becomes invisible while it still receives raycasts.
        /// </summary>
        public void HideButKeepInteractive()
        {
            HUDOverlay.alpha = 0f;
            HUDOverlay.blocksRaycasts = true;
        }

        /// <summary>
        /// Takes the head of the list for this slot and removes it so the next call gets the
        /// following id; an empty list hides the slot instead.
        /// </summary>
        private void InitNextCharacter(List<int> charIndexList, HSMovingChar charObj)
        {
            if (charIndexList.Count <= 0)
            {
                charObj.gameObject.SetActive(false);
            }
            else
            {
                int charIndex = charIndexList[0];
                charObj.Init(OnCharButton, charIndex);
                charIndexList.Remove(charIndex);
            }
        }

        private void CreateSelectedCompanion(List<CSCompanionData> compDataList, int selectedCompId)
        {
            // The previous companion is always destroyed, so an invalid or locked id leaves the
            // slot empty.
            SelectedCompParent.DestroyOldComp();

            // The range check also rejects the -1 "none" id.
            if (selectedCompId >= 0 && selectedCompId < compDataList.Count)
            {
                CSCompanionData selectedCompanion = compDataList[selectedCompId];

                if (selectedCompanion.Unlocked)
                {
                    SelectedCompParent.CreateCompanionAsync(OnCompButton, selectedCompId);
                }
            }
        }

        private void SetHighScore(UIEntity parameters)
        {
            if (parameters != null && parameters.hasUIHighScoreResponse)
            {
                highScoreText.text = NumbersHelper.GetNumberSplitedBySpaces(parameters.uIHighScoreResponse.Amount);
            }
        }

        /// <summary>
        /// Waits three frames before asking whether the rate-me popup may be shown.
        /// </summary>
        private IEnumerator ShowRateMePopupIfNeeded()
        {
            yield return null;
            yield return null;
            yield return null;
            if (ValvaTorHelper.RateMePopupShowPossible())
            {
                ValvaTorHelper.ShowRateMePopUp();
            }
        }

        /// <summary>
        /// The cross-promo request goes to the state context, not the UI context.
        /// </summary>
        public void OnGridButton()
        {
            if (!IsClickable)
            {
                return;
            }

            var stateContext = Contexts.sharedInstance.state;
            var stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;
            stateEntity.AddValvaTorCrossPromo(false, true);
        }

        /// <summary>
        /// Reads the file synchronously; LoadImage replaces the 2×2 placeholder with the decoded
        /// size, and the sprite covers the whole texture with a centre pivot at 100 pixels per
        /// unit. All the work happens before the single yield, so it completes inside the
        /// StartCoroutine call.
        /// </summary>
        private IEnumerator SetGridButtonImage(string pathToImage)
        {
            if (File.Exists(pathToImage))
            {
                var bytes = File.ReadAllBytes(pathToImage);
                Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
                texture.LoadImage(bytes);

                Sprite s = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
                gridButton.sprite = s;
            }
            else
            {
                LoadDefaultGridButton();
            }
            yield return null;
        }

        private void LoadDefaultGridButton()
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                Debug.Log("Loading Default grid image");
            }
            gridButton.sprite = gridButtonSprite;
        }

        // IO7SdkManualNewsButtonUpdateListener callback
        public void UpdateGridButton(bool isReady, string pathToManualNewsButton)
        {
            // The grid button is shown only when the SDK reports ready, a path is given and the
            // end of the tutorial is unlocked; an empty path falls back to the default sprite and
            // any other path loads that file.
            Debug.Log($"UpdateGridButton {isReady} at {pathToManualNewsButton}");
            if (isReady && pathToManualNewsButton != null && TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial))
            {
                gridButton.gameObject.SetActive(true);
                if (string.Empty == pathToManualNewsButton)
                {
                    if (VALVATORBase.VALVATOR_LOG)
                    {
                        Debug.Log("Grid Image is empty");
                    }
                    LoadDefaultGridButton();
                }
                else
                {
                    StartCoroutine(SetGridButtonImage(pathToManualNewsButton));
                }
            }
            else
            {
                gridButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Requests the SDK video gallery through a state entity.
        /// </summary>
        public void OnVideosGalleryShow()
        {
            var stateContext = Contexts.sharedInstance.state;
            var stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;
            stateEntity.isValvaTorVideoGallery = true;
        }
        public void UpdateVideoGalleryButton(bool canShow)
        {
            videosGalleryButton.gameObject.SetActive(canShow && TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial));
            videosGalleryButton.gameObject.SetActive(false);
        }
    }
}
