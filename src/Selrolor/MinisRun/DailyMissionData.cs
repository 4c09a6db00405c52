using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// One daily mission slot. Only the mission id is saved with the progress, so a loaded mission
	/// gets its balancing row back from the current balancing data.
	/// </summary>
	[Serializable]
	public class DailyMissionData
	{
		[SerializeField] private int missionId = -1;
		[SerializeField] private int currentProgress;
		[SerializeField] private bool isClaimed;

		[NonSerialized] private DailyMissionsBalancingData missionData;

		public int CurrentProgress { get { return currentProgress; } set { currentProgress = value; } }
		public bool IsClaimed { get { return isClaimed; } set { isClaimed = value; } }

		public DailyMissionsBalancingData MissionData
		{
			get { return missionData; }
			set
			{
				missionData = value;
				missionId = value != null ? value.Missionid : -1;
			}
		}

		public int GetMissionDataId()
		{
			return missionId;
		}
	}
}
