/// <summary>
/// Receives the game entity involved through OnBigFootStomp, with no other data.
/// </summary>
public interface IBigFootStompListener {
    void OnBigFootStomp(GameEntity entity);
}
