/*
 * Editor component that binds a scene object to one LevelElementData. It loads the data onto the
 * object, draws gizmos that show which properties are enabled, and writes the object's position
 * back into the data before Unity serializes it. For swinging obstacles, the object is moved to
 * the swing anchor while its child collider is shifted back by the same amount. The saved position
 * undoes that shift, so the data keeps the unshifted position.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class LevelElement : MonoBehaviour, ISerializationCallbackReceiver
    {
        public LevelElementData Data = new LevelElementData();

        void OnDrawGizmos()
        {
            Data.OnDrawGizmosCallback(gameObject);

            if (Data.Trigger.IsEnabled)
            {
                Color initialColor = Gizmos.color;
                Gizmos.color = Color.black;
                // Each enabled trigger part adds its color onto black, so several parts mix. For
                // example, kill zone plus speed change gives red plus blue, which is (1, 0, 1).
                // SpeedChange and TutorialEnd both add blue.
                Gizmos.color += Data.Trigger.KillZone.IsEnabled ? Color.red : Color.black;
                Gizmos.color += Data.Trigger.CameraSize.IsEnabled ? Color.yellow : Color.black;
                Gizmos.color += Data.Trigger.SkinChange.IsEnabled ? Color.magenta : Color.black;
                Gizmos.color += Data.Trigger.SpeedChange.IsEnabled ? Color.blue : Color.black;
                Gizmos.color += Data.Trigger.LevelEnd.IsEnabled ? Color.green : Color.black;
                Gizmos.color += Data.Trigger.Tutorial.IsEnabled ? Color.cyan : Color.black;
                Gizmos.color += Data.Trigger.TutorialEnd.IsEnabled ? Color.blue : Color.black;

                // Dividing by the largest channel brings the brightest channel back to 1, so (2,
                // 0, 2) becomes (1, 0, 1). Alpha is then set to 0.5.
                Gizmos.color /= Mathf.Max(Gizmos.color.r, Gizmos.color.g, Gizmos.color.b);
                Gizmos.color = new Color(Gizmos.color.r, Gizmos.color.g, Gizmos.color.b, 0.5f);
                // The cube's size comes from the BoxCollider2D on this same object.
                Gizmos.DrawCube(transform.position, GetComponent<BoxCollider2D>().size);
                Gizmos.color = initialColor;
                // Triggers return here, so the collectible gizmos below are drawn only for
                // elements that are not triggers.
                return;
            }

            // A reward-spot collectible gets an opaque magenta sphere of radius 1. Otherwise, an
            // enabled ability spot gets a yellow sphere of radius 1.5 whose alpha has been reduced
            // from 1 to 0.5.
            if (Data.Collectible.Type.Equals(CollectibleType.RewardSpot))
            {
                Color initialColor = Gizmos.color;
                Gizmos.color = Color.magenta;
                Gizmos.DrawSphere(transform.position, 1f);
                Gizmos.color = initialColor;
            }
            else if (Data.Collectible.AbilitySpot.IsEnabled)
            {
                var initialColor = Gizmos.color;
                Gizmos.color = Color.yellow - new Color(0, 0, 0, 0.5f);
                Gizmos.DrawSphere(transform.position, 1.5f);
                Gizmos.color = initialColor;
            }
        }

        void OnDrawGizmosSelected()
        {
            Data.OnDrawGizmosSelectedCallback(gameObject);
        }

        public void OnAfterDeserialize()
        {
        }

        /// <summary>
        /// Called by Unity before serialization, so Data.Position follows wherever the object has
        /// been moved in the scene.
        /// </summary>
        public void OnBeforeSerialize()
        {
            Data.Position = GetOriginalPosition();
        }

        /// <summary>
        /// The order matters. The data's position is applied first, then the properties initialize
        /// against the placed object, and the swing offset is added last so that it shifts from the
        /// stored position.
        /// </summary>
        public void InitWithData(LevelElementData elementData)
        {
            Data = elementData;
            name = Data.AssetName;
            transform.position = Data.Position;
            Data.InitInEditor(gameObject);
            SetupSwingingIfNeeded();
        }

        public void SetAssetName(string assetName)
        {
            Data.AssetName = assetName;
        }

        /// <summary>
        /// Reparents the element under the object found by a group name. The name is chosen from
        /// the first enabled kind in the order platform, obstacle, trigger, otherwise Collectable.
        /// If no object has that name, the element moves to the scene root.
        /// </summary>
        public void FindParent()
        {
            var parentName = Data.Platform.IsEnabled ? "Platforms" : Data.Obstacle.IsEnabled ? "Obstacles" : Data.Trigger.IsEnabled ? "Triggers" : "Collectable";

            if (transform.parent == null || !transform.parent.name.Equals(parentName))
            {
                var go = GameObject.Find(parentName);
                transform.SetParent(go != null ? go.transform : null);
            }
        }

        /// <summary>
        /// For an anchor (x, y) measured across the collider, the object moves by the collider size
        /// times (anchor - 0.5). A 2 by 4 collider with anchor (0.5, 1) moves the object up by 2,
        /// and the collider's transform is set to -2 locally so the collider stays put.
        /// </summary>
        private void SetupSwingingIfNeeded()
        {
            if (Data.Obstacle != null && Data.Obstacle.Swinging.IsEnabled)
            {
                var boxCollider2D = GetComponentInChildren<BoxCollider2D>();
                var offset = new Vector3(boxCollider2D.size.x * (Data.Obstacle.Swinging.Anchor.x - 0.5f), boxCollider2D.size.y * (Data.Obstacle.Swinging.Anchor.y - 0.5f));
                transform.position += offset;
                boxCollider2D.transform.localPosition = -offset;
            }
        }

        /// <summary>
        /// Adds the collider's local offset back, which reverses SetupSwingingIfNeeded: an object
        /// moved up by 2 with its collider at -2 saves its original position. Without a child
        /// collider it falls back to the object's own position.
        /// </summary>
        private Vector3 GetOriginalPosition()
        {
            if (Data.Obstacle != null && Data.Obstacle.Swinging.IsEnabled)
            {
                var boxCollider2D = GetComponentInChildren<BoxCollider2D>();
                if (boxCollider2D != null)
                {
                    return transform.position + boxCollider2D.transform.localPosition;
                }
            }

            return transform.position;
        }
    }
}
