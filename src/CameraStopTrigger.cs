/*
 * When a 2D collider enters this trigger and its game object is linked to a player game entity,
 * that entity gets the camera-stop flag; any other collider is ignored.
 */
using Entitas.Unity;
using Selrolor.MinisRun;
using UnityEngine;

public class CameraStopTrigger : MonoBehaviour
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

        entity.isCameraStop = true;
    }
}
