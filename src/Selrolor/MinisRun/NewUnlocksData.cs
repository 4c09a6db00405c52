using System;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Ids of characters or companions unlocked but not yet looked at by the player.
	/// </summary>
	[Serializable]
	public class NewUnlocksData
	{
		public List<int> UnlockedIds;
	}
}
