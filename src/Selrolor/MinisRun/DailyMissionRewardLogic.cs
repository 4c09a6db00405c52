/*
 * Base for a mission's reward display. Init writes the description and hides it once the mission
 * is claimed; subclasses provide GetReward and may replace SetDescription.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public abstract class DailyMissionRewardLogic : MonoBehaviour
    {
        [SerializeField]
        protected TextMeshProUGUI _description;

        [SerializeField]
        protected string _iconName;

        public void Init(DailyMissionData data)
        {
            SetDescription(data);
            SetElementsVisibility(data);
        }

        protected virtual void SetDescription(DailyMissionData data)
        {
            ((TMP_Text)_description).text = "<size=80%>" + NumbersHelper.GetNumberSplitedBySpaces(data.MissionData.Itemamount) + "</size>";
        }

        private void SetElementsVisibility(DailyMissionData data)
        {
            _description.gameObject.SetActive(!data.IsClaimed);
        }

        public abstract void GetReward(DailyMissionData data);
    }
}
