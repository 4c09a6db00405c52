/// <summary>
/// Receives only a charged percentage, without the remaining time the charging listener gets.
/// </summary>
public interface IAbilityStateChangedListener {
    void OnAbilityStateChanged(float percentCharged);
}
