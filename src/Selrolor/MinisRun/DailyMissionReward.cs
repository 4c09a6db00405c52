/*
 * Picks the reward logic prefab whose item type and index match the mission and instantiates it
 * under this object, destroying the previous instance on every Init. Claims are forwarded to that
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DailyMissionReward : MonoBehaviour
    {
        [System.Serializable]
        public class RewardLogicPrefabData
        {
            public ItemType rewardItemType;

            public int rewardItemId;

            public DailyMissionRewardLogic Prefab;
        }

        [SerializeField]
        private List<RewardLogicPrefabData> rewardLogicPrefabs;

        private DailyMissionData _data;

        private DailyMissionRewardLogic _logic;

        public void Init(DailyMissionData data)
        {
            _data = data;
            if (_data == null)
                return;
            // The old logic is destroyed on each Init because the new mission may need a different
            // prefab.
            if (_logic != null)
            {
                Destroy(_logic.gameObject);
                _logic = null;
            }
            if (_logic == null)
            {
                SetUpLogic(data);
            }
            _logic.Init(_data);
        }

        public void GetReward(DailyMissionData data)
        {
            if (data == null)
                return;
            _logic.GetReward(data);
        }

        private void SetUpLogic(DailyMissionData data)
        {
            // The first entry matching both item type and item index wins; with no match, _logic
            // stays null.
            for (int i = 0; i < rewardLogicPrefabs.Count; i++)
            {
                if (rewardLogicPrefabs[i].rewardItemType == data.MissionData.ITEMTYPE && rewardLogicPrefabs[i].rewardItemId == data.MissionData.Itemindex)
                {
                    _logic = Instantiate<DailyMissionRewardLogic>(rewardLogicPrefabs[i].Prefab, base.transform);
                    break;
                }
            }
        }
    }
}
