/*
 * Defines State-context components for local notifications: a schedule request with id,
 * millisecond delay, text, colour and presentation options, a field-less flag, three kinds
 * carrying only a millisecond delay, and a cancel request carrying only an id.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[State]
public sealed class LocalNotificationScheduleComponent : IComponent
{
    public int id;
    /// <summary>
    /// Delay is a long in milliseconds, so values past the int limit of 2,147,483,647 ms (about
    /// 24.8 days) still fit.
    /// </summary>
    public long delayMs;
    public string title;
    public string message;
    /// <summary>
    /// Color32 stores each channel as a byte from 0 to 255.
    /// </summary>
    public Color32 bgColor;
    public bool sound;
    public bool vibrate;
    public bool lights;
    public string bigIcon;
}

[State]
public sealed class LocalNotificationComponent : IComponent
{
}

[State]
public sealed class LocalNotificationFreeChestComponent : IComponent
{
    public long delayMs;
}

[State]
public sealed class LocalNotificationDailyMissionsRefreshComponent : IComponent
{
    public long delayMs;
}
[State]
public sealed class LocalNotificationBackToGameComponent : IComponent
{
    public long delayMs;
}

[State]
public sealed class LocalNotificationCancelComponent : IComponent
{
    /// <summary>
    /// Cancellation carries only an int id, the same type as the schedule id field.
    /// </summary>
    public int id;
}
