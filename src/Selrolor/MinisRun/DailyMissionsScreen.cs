/*
 * Shows the daily missions list from a UI entity that carries the current missions response and,
 * optionally, a chest list. Each SetData reports the screen as seen and shows the timer only when
 * the chest is claimed. It then picks entry animations, fills the entries and schedules a reward
 * check one second later. Other systems are reached only by creating flagged entities in the UI or
 * state contexts.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class DailyMissionsScreen : BaseScreen
    {
        [Space(5)]
        [Header("Daily Missions")]
        [SerializeField] private RectTransform _contentRectTransform = default;
        [SerializeField] private DailyMissionsTimer _timer = default;
        [SerializeField] private List<DailyMissionEntry> _dailyMissionEntries = default;
        [SerializeField] private DailyReward _dailyReward = default;
        [SerializeField] private GameObject _missionsRefreshedTextGO = default;

        /// <summary>
        /// Pending reward check, killed before each new one is scheduled so only the latest one
        /// runs.
        /// </summary>
        private Tween delayedDailyReward = null;
        private bool isScreenJustOpened = false;

        public override ScreenId Id => ScreenId.DailyMissionScreen;

        protected override void Setup()
        {
            base.Setup();
            isScreenJustOpened = true;
        }

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);
            CurrencyAndExperienceHelper.OpenScreenForDailyMissionsScreen();

            DailyMissionsCollection missionCollection = parameters.uICurrentDailyMissionsResponse.DailyMissionsCollection;

            ReportDailyMissionsScreenAsSeen();

            // The timer is shown and refreshed only once the chest is claimed.
            if (missionCollection.IsChestClaimed)
            {
                _timer.HideTimer(false);
                _timer.SetData();
            }
            else
            {
                _timer.HideTimer(true);
            }

            if (parameters.hasUICurrentDailyMissionsResponse)
            {
                // This must come before SetDailyMissionEntries, because IsSameMission compares
                // each entry's current mission with the new id before SetData overwrites it.
                SetUpAnimations(missionCollection);
                SetDailyMissionEntries(missionCollection);
                delayedDailyReward.Kill();
                // The closure captures this call's collection, so the check uses the data as it
                // was when scheduled.
                delayedDailyReward = DOVirtual.DelayedCall(1, () => GiveDailyRewardIfNeeded(missionCollection));
            }

            if (parameters.hasUIChestListResponse)
            {
                // The flag passed is false on the first SetData after Setup and true on every
                // later call.
                _dailyReward.SetData(parameters, !isScreenJustOpened);
            }

            isScreenJustOpened = false;
        }

        private void ReportDailyMissionsScreenAsSeen()
        {
            UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
            uIEntity.isUIDailyMissionsScreenSeen = true;
        }

        /// <summary>
        /// With IsAnimate set, all entries play one staggered animation: the kill animation with
        /// late refresh when missions were refreshed, otherwise the show animation. Without it,
        /// each entry is checked on its own against its new mission.
        /// </summary>
        private void SetUpAnimations(DailyMissionsCollection missionCollection)
        {
            if (missionCollection.IsAnimate)
            {
                if (_missionsRefreshedTextGO != null)
                {
                    _missionsRefreshedTextGO.gameObject.SetActive(true);
                }

                if (missionCollection.IsMissionRefreshed)
                {
                    AnimateDailyMissionEntries("DailyMissionKillAnim", true, true);
                }
                else
                {
                    AnimateDailyMissionEntries("DailyMissionShowAnim", true);
                }
            }
            else
            {
                if (_missionsRefreshedTextGO != null)
                {
                    _missionsRefreshedTextGO.gameObject.SetActive(false);
                }

                for (int i = 0; i < _dailyMissionEntries.Count; i++)
                {
                    // True when the entry does not hold the mission at the same index.
                    // DailyMissions needs at least as many items as there are entries.
                    bool isMissionTypesAreSame = !_dailyMissionEntries[i].IsSameMission(missionCollection.DailyMissions[i].GetMissionDataId());

                    if (isMissionTypesAreSame)
                    {
                        _dailyMissionEntries[i].isUpdateDateAfterAnim = true;
                        AnimateDailyMission(i, "DailyMissionKillAnim");
                    }
                    else
                    {
                        AnimateDailyMission(i, "DailyMissionNormalState");
                    }
                }
            }
        }

        /// <summary>
        /// When delayed, entry i starts after 0.5 s times i, so three entries start at 0, 0.5 and
        /// 1.0 s. UpdateAnimationValue runs right after scheduling, before the delayed ones play.
        /// </summary>
        private void AnimateDailyMissionEntries(string animationState, bool isDelayed, bool isLateRefresh = false)
        {
            for (int i = 0; i < _dailyMissionEntries.Count; i++)
            {
                DailyMissionEntry dailyMissionEntry = _dailyMissionEntries[i];
                dailyMissionEntry.isUpdateDateAfterAnim = isLateRefresh;
                // Per-iteration copy so each closure keeps its own index.
                int index = i;
                if (isDelayed)
                {
                    // SetUpdate(true) makes the delay ignore Time.timeScale.
                    DOVirtual.DelayedCall(0.5f * index, () => AnimateDailyMission(index, animationState)).SetUpdate(true);
                }
                else
                {
                    AnimateDailyMission(index, animationState);
                }
            }

            UpdateAnimationValue();
        }

        private void AnimateDailyMission(int entryId, string animationState)
        {
            _dailyMissionEntries[entryId].Animate(animationState);
        }

        /// <summary>
        /// Creates a saved-data state entity named DailyMissionDataSend and flagged
        /// isDailyMissionsAnimateDone.
        /// </summary>
        private void UpdateAnimationValue()
        {
            StateEntity dailyMissionResponseEntity = Contexts.sharedInstance.state.CreateEntity();
            dailyMissionResponseEntity.isSavedData = true;
            dailyMissionResponseEntity.AddName("DailyMissionDataSend");
            dailyMissionResponseEntity.isDailyMissionsAnimateDone = true;
        }

        private void SetDailyMissionEntries(DailyMissionsCollection missionCollection)
        {
            for (int i = 0; i < _dailyMissionEntries.Count; i++)
            {
                // Null list slots are skipped, so their missions are not shown.
                if (null == _dailyMissionEntries[i])
                {
                    continue;
                }

                _dailyMissionEntries[i].gameObject.SetActive(true);
                _dailyMissionEntries[i].SetData(missionCollection.DailyMissions[i]);
            }
        }

        /// <summary>
        /// True only if the chest is unclaimed and every mission up to the entry count is claimed.
        /// For example, with three missions and one of them unclaimed, no reward is given.
        /// </summary>
        private void GiveDailyRewardIfNeeded(DailyMissionsCollection missionCollection)
        {
            bool isDailyRewardNeeded = !missionCollection.IsChestClaimed;

            for (int i = 0; i < _dailyMissionEntries.Count; i++)
            {
                isDailyRewardNeeded = isDailyRewardNeeded && missionCollection.DailyMissions[i].IsClaimed;
            }

            if (isDailyRewardNeeded)
            {
                GiveDailyReward();
            }
        }

        /// <summary>
        /// Requests the reward through a UI action entity.
        /// </summary>
        private void GiveDailyReward()
        {
            UIEntity uIGiveDailyMissionsDailyReward = uiContext.CreateEntity();
            uIGiveDailyMissionsDailyReward.isUIAction = true;
            uIGiveDailyMissionsDailyReward.isUIGiveDailyMissionsDailyReward = true;
        }
    }
}
