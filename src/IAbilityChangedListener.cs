/// <summary>
/// Receives an asset name string through OnAbilityChanged when the ability changes.
/// </summary>
public interface IAbilityChangedListener {
    void OnAbilityChanged(string assetName);
}
