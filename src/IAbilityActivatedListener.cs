/// <summary>
/// Receives the game entity and ability kind when an ability is activated.
/// </summary>
public interface IAbilityActivatedListener {
    void OnAbilityActivated(GameEntity entity, AbilityType AbilityType);
}
