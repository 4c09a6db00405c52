/// <summary>
/// Any balancing sheet asset, whatever the type of its rows.
/// </summary>
public interface IBalancingSheet
{
}
