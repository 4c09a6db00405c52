/*
 * Components of the Input context: touch, jump and slide input, collisions between Game entities,
 * landing, toggles for music, sounds and push notifications, and requests such as particles or a
 * change of view size. Empty classes become generated isX flags, while the others carry their
 * values in one Add call.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Input]
public sealed class BufferComponent : Entitas.IComponent
{
    public float Duration;
}

[Input]
public sealed class ChangeViewSizeComponent : Entitas.IComponent
{
    public float Size;
}

/// <summary>
/// from, to and collisionPoint are set in a single Add. from and to are Game entities referenced
/// from an Input entity, and Entitas does not retain them for it.
/// </summary>
[Input]
public sealed class CollisionComponent : Entitas.IComponent
{
    public GameEntity from;
    public GameEntity to;
    public Vector3 collisionPoint;
}

/// <summary>
/// This bool is the only data carried with collision feedback.
/// </summary>
[Input]
public sealed class CollisionFeedbackComponent : Entitas.IComponent
{
    public bool TouchPointIsLow;
}

[Input]
public sealed class CollisionTriggerComponent : Entitas.IComponent { }

[Input]
public sealed class CreateParticlesComponent : Entitas.IComponent
{
    public Vector3 Position;
}

[Input]
public sealed class DeadFeedbackComponent : Entitas.IComponent { }

[Input]
public sealed class DestroyOldSkinComponent : Entitas.IComponent
{
    public string oldSuffix;
}

[Input]
public sealed class GoBackComponent : Entitas.IComponent { }

[Input]
public sealed class InputComponent : Entitas.IComponent { }

/// <summary>
/// Jump, JumpPerformed and the three slide flags are distinct components, so one input entity can
/// carry several of them at once.
/// </summary>
[Input]
public sealed class InputJumpComponent : Entitas.IComponent { }

[Input]
public sealed class InputJumpPerformedComponent : Entitas.IComponent { }

[Input]
public sealed class InputSlideComponent : Entitas.IComponent { }

[Input]
public sealed class InputSlideStartComponent : Entitas.IComponent { }

[Input]
public sealed class InputSlideStopComponent : Entitas.IComponent { }

[Input]
public sealed class InputUpComponent : Entitas.IComponent { }

[Input]
public sealed class LandingComponent : Entitas.IComponent { }

[Input]
public sealed class LevelEndAnimationFinishedComponent : Entitas.IComponent { }

[Input]
public sealed class MusicToggledComponent : Entitas.IComponent { }

[Input]
public sealed class PlayerLostComponent : Entitas.IComponent { }

[Input]
public sealed class PushNotificationToggledComponent : Entitas.IComponent { }

[Input]
public sealed class SoundsToggledComponent : Entitas.IComponent { }

[Input]
public sealed class TouchDownComponent : Entitas.IComponent { }
