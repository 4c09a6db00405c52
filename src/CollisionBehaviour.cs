/*
 * Turns each 2D collision between two entity-linked objects into a new input-context entity. That
 * entity carries a collision component holding both game entities and a hit point.
 */
using Entitas.Unity;
using Selrolor.MinisRun;
using UnityEngine;

public class CollisionBehaviour : MonoBehaviour
{
    private Entitas.Unity.EntityLink link;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The link is looked up on the first collision and cached; it stays null if this object
        // has none.
        if (link == null)
        {
            link = gameObject.GetEntityLink();
        }

        var theirLink = collision.gameObject.GetEntityLink();
        if (link != null && theirLink != null)
        {
            GameEntity herEntity = link.entity as GameEntity;
            GameEntity theirEntity = theirLink.entity as GameEntity;
            InputEntity inputEntity = Contexts.sharedInstance.input.CreateEntity();
            inputEntity.isInput = true;
            // Uses the first contact point, or the other object's position when no contacts are
            // reported.
            Vector2 hitPoint = collision.contacts.Length > 0 ? collision.contacts[0].point : (Vector2)collision.gameObject.transform.position;
            inputEntity.AddCollision(herEntity, theirEntity, hitPoint);
        }
    }
}
