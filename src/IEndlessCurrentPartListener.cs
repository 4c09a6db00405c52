/// <summary>
/// Receives the game entity and the current part index as an int.
/// </summary>
public interface IEndlessCurrentPartListener {
    void OnEndlessCurrentPart(GameEntity entity, int PartIndex);
}
