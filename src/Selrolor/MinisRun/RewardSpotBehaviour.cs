/*
 * When a reward-spot entity with a position is spawned from the pool, stores that position on the
 * player entity, replacing any earlier value.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RewardSpotBehaviour : MonoBehaviour, IPoolSpawnedListener
    {
		public void OnSpawned(GameEntity e)
		{
            if (e.isRewardSpot && e.hasPosition)
            {
                var player = Contexts.sharedInstance.game.playerEntity;
                player.ReplaceRewardSpotSpawned(e.position.Value);
            }
		}
	}
}
