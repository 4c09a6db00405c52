/// <summary>
/// Receives a charged percentage and the remaining time, both floats, during charging.
/// </summary>
public interface IAbilityChargingProgressChangedListener {
    void OnAbilityChargingProgressChanged(float percentCharged, float timeLeft);
}
