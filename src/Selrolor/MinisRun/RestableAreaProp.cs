/*
 * Holds a move vector and, when enabled, adds a restable-area component with that vector and false
 * as its second argument. It is one of the platform's nested behaviours.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class RestableAreaProp : AbstractProperty
    {
        public Vector2 MoveVector;

        public RestableAreaProp()
        {
        }

        public RestableAreaProp(RestableAreaProp restable)
        {
            IsEnabled = restable.IsEnabled;
            MoveVector = restable.MoveVector;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddRestableArea(MoveVector, false);
            }
        }
    }
}
