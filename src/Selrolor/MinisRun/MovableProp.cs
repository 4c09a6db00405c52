/*
 * Holds start and end thresholds, a move vector and a loop flag for a moving obstacle or platform.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class MovableProp : AbstractProperty
    {
        public float StartThreshold;
        public float EndThreshold;
        public Vector2 MoveVector;
        public bool IsLoop;

        public MovableProp()
        {
        }

        public MovableProp(MovableProp movable)
        {
            IsEnabled = movable.IsEnabled;
            StartThreshold = movable.StartThreshold;
            EndThreshold = movable.EndThreshold;
            MoveVector = movable.MoveVector;
            IsLoop = movable.IsLoop;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                // When enabled, adds movable data built from the stored values. The last argument
                // is always 0 and does not come from the data.
                entity.AddMovableData(StartThreshold, EndThreshold, MoveVector, IsLoop, 0);
            }
        }
    }
}
