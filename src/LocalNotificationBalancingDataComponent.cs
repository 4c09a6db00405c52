/*
 * Holds a list of LocalNotificationsBalancingData entries on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LocalNotificationBalancingDataComponent : Entitas.IComponent
{
    public List<LocalNotificationsBalancingData> Data;
}
