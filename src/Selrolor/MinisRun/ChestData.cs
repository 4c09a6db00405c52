using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// A chest of the gatcha balancing: its texts and art, prices, the free-chest wait times in
	/// seconds, the parts range and the rewards it can roll.
	/// </summary>
	public class ChestData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string ContentDescription { get; set; }
		public string AssetName { get; set; }
		public ItemType ItemType { get; set; }
		public Rarity Rarity { get; set; }
		public int InitialWaitTime { get; set; }
		public int WaitTime { get; set; }
		public int PriceSC { get; set; }
		public int PriceHC { get; set; }
		public int MinPartsAmount { get; set; }
		public int MaxPartsAmount { get; set; }
		public bool IsVisibleInShop { get; set; }
		public List<ChestRewardData> RewardsData { get; set; }
	}
}
