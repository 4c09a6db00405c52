/*
 * Carries a free chest's lock state and unlock time to UI entities.
 */
using System;

namespace Selrolor.MinisRun
{
	public class FreeChestData
	{
		public bool IsLocked { get; set; }
		public DateTime UnlockTime { get; set; }
	}
}
