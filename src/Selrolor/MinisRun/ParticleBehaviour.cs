/*
 * On pool spawn, restarts the first particle system on this object or its children, but only while
 * the player entity has an upgrade-score component.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class ParticleBehaviour : MonoBehaviour, IPoolSpawnedListener
	{
		public void OnSpawned(GameEntity e)
		{
			if (Contexts.sharedInstance.game.playerEntity.hasUpgradeScore)
			{
				ParticleSystem particleSystem = GetComponentInChildren<ParticleSystem>();
				if (particleSystem != null)
				{
					particleSystem.Stop();
					particleSystem.Play();
				}
			}
		}
	}
}
