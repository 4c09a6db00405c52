using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Holds the list of push notification status listeners.
/// </summary>
[DontGenerate(false)]
public sealed class ValvaTorPushNotificationStatusListenerComponent : IComponent {
    public List<IO7SdkPushNotificationStatusListener> value;
}
