/// <summary>
/// Exposes only a parameterless UpdateView, so implementers read any state themselves.
/// </summary>
public interface IObstacleHitListener {
    void UpdateView();
}
