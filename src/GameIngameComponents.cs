/*
 * Game-context components for gameplay entities: a linked GameObject, flags for camera attachment
 * and raccoon drop, gained score, a position offset, and the background parallax and overlay
 * behaviours.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;
using UnityEngine;

[Game]
public sealed class ViewComponent : Entitas.IComponent
{
    public GameObject gameObject;
}

[Game]
public sealed class CameraAttachedComponent : Entitas.IComponent { }

[Game]
public sealed class GainedScoreComponent : Entitas.IComponent { public int Score; }

[Game]
public sealed class OffsetPositionComponent : Entitas.IComponent
{
    public Vector3 Pos;
}

[Game]
public sealed class RaccoonDropAnimationComponent : Entitas.IComponent { }

[Game]
[Unique]
public sealed class IngameBgComponent : Entitas.IComponent
{
    public bgParallaxBehaviour Bg;
}

[Game]
public sealed class BgOverlayComponent : Entitas.IComponent
{
    public BackgroundOverlayBehaviour Overlay;
}
