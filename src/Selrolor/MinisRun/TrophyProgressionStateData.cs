namespace Selrolor.MinisRun
{
	/// <summary>
	/// Trophy progression now and before the last update: level, amount collected and the amount
	/// that level requires.
	/// </summary>
	public class TrophyProgressionStateData
	{
		public int CurrentLevel { get; set; }
		public int CurrentAmount { get; set; }
		public int CurrentRequired { get; set; }
		public int LastLevel { get; set; }
		public int LastAmount { get; set; }
		public int LastRequired { get; set; }
	}
}
