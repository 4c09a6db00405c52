/// <summary>
/// Receives the game entity that a pool has spawned.
/// </summary>
public interface IPoolSpawnedListener {
	void OnSpawned (GameEntity e);
}
