/// <summary>
/// Receives the hard currency amount as an int through HardCurrencyChanged.
/// </summary>
public interface IHardCurrencyListener
{
	void HardCurrencyChanged(int amount);
}
