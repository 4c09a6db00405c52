/// <summary>
/// Exposes a single parameterless Toggle method, carrying no state or data.
/// </summary>
public interface IDisplayUDIDListener {
    void Toggle();
}
