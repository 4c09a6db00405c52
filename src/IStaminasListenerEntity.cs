/// <summary>
/// Entity contract storing one IStaminaListener in a StaminasListenerComponent, with add, replace
/// and remove methods.
/// </summary>
public interface IStaminasListenerEntity {
    StaminasListenerComponent staminasListener { get; }
    bool hasStaminasListener { get; }

    void AddStaminasListener(IStaminaListener newListener);
    void ReplaceStaminasListener(IStaminaListener newListener);
    void RemoveStaminasListener();
}
