/*
 * Describes a flying element. Rotation and the start and end positions are hidden from the
 * inspector and set in code, while the meet offset, start threshold and continue flag are edited
 * directly. In the editor it creates a marker GameObject for the start point and keeps the
 * parent's rotation and the marker's position in step with the data. When applied to an entity it
 * passes all of these values into the entity's flying data.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class FlyingProp : AbstractProperty
    {
        [HideInInspector] public float Rotation;
        [HideInInspector] public Vector2 StartingPosition;
        [HideInInspector] public Vector2 EndingPosition;

        public float PlayerMeetOffset;
        public float StartTreshold;
        public bool ContinueFly;

        private bool isInitialized;
        /// <summary>
        /// Marker object created on first use by InitInEditor. The copy constructor leaves it null,
        /// so each copy creates its own marker.
        /// </summary>
        private GameObject startingPoint;

        public FlyingProp()
        {
        }

        public FlyingProp(FlyingProp copy)
        {
            IsEnabled = copy.IsEnabled;
            Rotation = copy.Rotation;
            StartingPosition = copy.StartingPosition;
            EndingPosition = copy.EndingPosition;
            StartTreshold = copy.StartTreshold;
            PlayerMeetOffset = copy.PlayerMeetOffset;
            ContinueFly = copy.ContinueFly;
        }

        public sealed override void InitInEditor(GameObject parent)
        {
            if (!IsEnabled)
                return;

            if (parent == null)
                return;

            if (startingPoint == null)
            {
                CreateStartingPoint(parent);
            }

            // StartingPosition is an offset subtracted from the parent's position: for a parent at
            // (5, 2) and a StartingPosition of (3, 1), the marker is placed at (2, 1).
            parent.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Rotation));
            startingPoint.transform.position = (Vector2) parent.transform.position - StartingPosition;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (!IsEnabled)
                return;

            // The final argument is always Vector2.zero here.
            entity.AddFlyingData(Rotation, StartingPosition, EndingPosition, PlayerMeetOffset, StartTreshold, ContinueFly, Vector2.zero);
        }

        /// <summary>
        /// The marker copies the parent's scale. When StartingPosition is zero, the marker is
        /// placed one unit right and one unit up from the parent, so a parent at (4, 0) gives (5,
        /// 1).
        /// </summary>
        private void CreateStartingPoint(GameObject parent)
        {
            startingPoint = new GameObject("startingPoint");
            startingPoint.transform.localScale = parent.transform.localScale;
            startingPoint.transform.localPosition = StartingPosition.x == 0 && StartingPosition.y == 0 ? new Vector2(parent.transform.position.x + 1, parent.transform.position.y + 1) : (Vector2) parent.transform.position - StartingPosition;
            startingPoint.AddComponent<FlyingElementStartingPoint>();
        }
    }
}
