namespace Selrolor.MinisRun
{
	/// <summary>
	/// The currency a reward index names: 0 is soft currency (coins), 1 hard currency.
	/// </summary>
	public enum TransactionValueType
	{
		Soft = 0,
		Hard = 1,
	}
}
