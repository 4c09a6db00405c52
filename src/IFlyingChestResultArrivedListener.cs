/// <summary>
/// Receives the UI entity when a flying chest result arrives.
/// </summary>
public interface IFlyingChestResultArrivedListener
{
    void OnFlyingChestResultArrived(UIEntity entity);
}
