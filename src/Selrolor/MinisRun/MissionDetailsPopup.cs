/*
 * SetData fills the level label and the star icons from the UI entity it is given. The play and
 * close buttons each create a UI entity: play carries LevelId, and close asks for the details to
 * be hidden. Both buttons do nothing while IsClickable is false.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Details of a saga map level: its number and the stars already won, with a play button.
    /// </summary>
    public class MissionDetailsPopup : BasePopupScreen
    {
        [SerializeField]
        private TextMeshProUGUI levelNumberText;
        [SerializeField]
        private GameObject[] stars;

        public override ScreenId Id => ScreenId.MissionDetailsPopup;

        /// <summary>
        /// Keeps the last value set by SetData and is zero before the first call.
        /// </summary>
        public int LevelId { get; private set; }

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            // An early return leaves the text and the stars as they were last set.
            if (parameters == null || !parameters.hasUIDisplayMissionDetails)
            {
                return;
            }

            LevelId = parameters.uIDisplayMissionDetails.LevelId;
            // Levels are shown counted from 1.
            levelNumberText.text = (LevelId + 1).ToString();

            int wonStars = 0;
            // A level past the end of the list shows no stars: for LevelId 5 with 3 entries,
            // wonStars stays 0.
            if (parameters.hasUIMissionListResponse && LevelId < parameters.uIMissionListResponse.LevelDataList.Count)
            {
                wonStars = parameters.uIMissionListResponse.LevelDataList[LevelId].Stars;
            }

            // With 2 won stars and 3 icons, the first two icons are shown and the third is hidden.
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(i < wonStars);
            }
        }

        public void OnPlayClicked()
        {
            if (!IsClickable)
                return;

            var uiEntity = uiContext.CreateEntity();
            uiEntity.isWorldSelectScreen = true;
            uiEntity.AddUIPlayMission(LevelId);
        }

        public void OnCloseClicked()
        {
            if (!IsClickable)
                return;

            var uiEntity = uiContext.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.isUIHideMissionsDetails = true;
        }
    }
}
