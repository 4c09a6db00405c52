/// <summary>
/// Counterpart of the activation listener, receiving entity and ability kind on deactivation.
/// </summary>
public interface IAbilityDeactivatedListener {
    void OnAbilityDeactivated(GameEntity entity, AbilityType AbilityType);
}
