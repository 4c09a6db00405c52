using System;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Today's three daily missions, indexed by DailyMissionGroup, with the state of their chest.
	/// </summary>
	public class DailyMissionsCollection
	{
		public DailyMissionData[] DailyMissions { get; set; }
		public DateTime CreationTime { get; set; }
		public bool IsChestClaimed { get; set; }
		public bool IsAnimate { get; set; }
		public bool IsMissionRefreshed { get; set; }
	}
}
