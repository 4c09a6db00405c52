/*
 * Flags the player's game entity for the raccoon outro when its linked collider enters this
 * trigger; unlinked or non-player colliders are ignored.
 */
using Entitas.Unity;
using Selrolor.MinisRun;
using UnityEngine;

public class RaccoonOutroAnimationTrigger : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		var link = collision.gameObject.GetEntityLink();
		if (link == null || link.entity == null)
		{
			return;
		}

		GameEntity entity = (GameEntity)link.entity;
		if (entity == null)
		{
			return;
		}

		if (!entity.isPlayer)
		{
			return;
		}

		entity.isRaccoonOutro = true;
	}
}
