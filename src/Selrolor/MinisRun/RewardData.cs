namespace Selrolor.MinisRun
{
	/// <summary>
	/// A reward to claim: for currency, index 0 is soft and 1 hard currency; for a chest, the
	/// index is its gatcha id. MissionId names the daily mission that gave it.
	/// </summary>
	public class RewardData
	{
		public ItemType Type { get; set; }
		public int Index { get; set; }
		public int Amount { get; set; }
		public int MissionId { get; set; }
	}
}
