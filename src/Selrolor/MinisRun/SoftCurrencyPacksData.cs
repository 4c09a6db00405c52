namespace Selrolor.MinisRun
{
	/// <summary>
	/// A coin pack as the shop lists it; the price is in hard currency.
	/// </summary>
	public class SoftCurrencyPacksData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Image { get; set; }
		public int Amount { get; set; }
		public int Price { get; set; }
	}
}
