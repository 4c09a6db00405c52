/// <summary>
/// Receives the game entity that a pool has despawned.
/// </summary>
public interface IPoolDespawnedListener {
	void OnDespawned (GameEntity entity);
}
