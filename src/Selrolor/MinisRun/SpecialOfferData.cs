namespace Selrolor.MinisRun
{
	/// <summary>
	/// A special offer as its views show it: the premium character sold and its store price.
	/// </summary>
	public class SpecialOfferData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Price { get; set; }
		public CSIapData IapData { get; set; }
	}
}
