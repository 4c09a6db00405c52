/*
 * Holds a swing anchor, a start and end rotation pair, start and end thresholds and a loop flag.
 * When enabled, it adds swinging data built from these values, with two zeros in fixed argument
 * positions.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class SwingingProp : AbstractProperty
    {
        /// <summary>
        /// LevelElement treats Anchor as a fraction across the collider, with 0.5 as the centre,
        /// and offsets the object by the collider size times (Anchor - 0.5).
        /// </summary>
        public Vector2 Anchor;
        public Vector2 StartEndRotation;

        public float StartThreshold;
        public float EndThreshold;
        public bool IsLoop;

        public SwingingProp()
        {
        }

        public SwingingProp(SwingingProp swinging)
        {
            IsEnabled = swinging.IsEnabled;
            StartThreshold = swinging.StartThreshold;
            EndThreshold = swinging.EndThreshold;
            Anchor = swinging.Anchor;
            StartEndRotation = swinging.StartEndRotation;
            IsLoop = swinging.IsLoop;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddSwingingData(Anchor, StartEndRotation, StartThreshold, EndThreshold, 0, IsLoop, 0);
            }
        }
    }
}
