/// <summary>
/// Receives the game entity and its current ability duration as a float.
/// </summary>
public interface IAbilityDurationProgressListener {
    void OnAbilityDurationProgress(GameEntity entity, float CurrentDuration);
}
