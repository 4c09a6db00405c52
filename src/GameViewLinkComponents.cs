/*
 * Components that link a Game entity to Unity objects on its view: Spine skeleton animation,
 * Animator, mesh and sprite renderers, Rigidbody2D, particle systems, and character-specific
 * behaviour scripts. Each linking component holds the Unity object in a field named Component. A
 * few are empty and serve only as flags.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;
using Spine.Unity;
using UnityEngine;

[Game]
public sealed class FairyShotBehaviourViewLinkComponent : Entitas.IComponent
{
    public FairyShotBehaviour Component;
}

[Game]
public sealed class FirefighterBehaviourViewLinkComponent : Entitas.IComponent
{
    public FirefighterBehaviour Component;
}

[Game]
public sealed class HankAbilityBehaviourViewLinkComponent : Entitas.IComponent
{
    public HankAbilityBehaviour Component;
}

[Game]
public sealed class HulkBehaviourViewLinkComponent : Entitas.IComponent
{
    public HulkBehaviour Component;
}

[Game]
public sealed class ParticleSystemViewLinkComponent : Entitas.IComponent
{
    public ParticleSystem Component;
}

[Game]
public sealed class PlayerCollidersHolderViewLinkComponent : Entitas.IComponent
{
    public PlayerCollidersHolder Component;
}

/// <summary>
/// This one is empty, unlike most link components here: it marks the entity but holds no reference.
/// </summary>
[Game]
public sealed class SkaterBehaviourViewLinkComponent : Entitas.IComponent { }

[Game]
public sealed class SkeletonAnimationViewLinkComponent : Entitas.IComponent
{
    public SkeletonAnimation Component;
}

[Game]
public sealed class SupermanBehaviourViewLinkComponent : Entitas.IComponent { }

[Game]
public sealed class SurferBehaviourViewLinkComponent : Entitas.IComponent
{
    public SurferBehaviour Component;
}

[Game]
public sealed class TomPOAbilityBehaviourViewLinkComponent : Entitas.IComponent { }

[Game]
public sealed class TopHeadHolderViewLinkComponent : Entitas.IComponent
{
    public TopHeadHolder Component;
}

[Game]
public sealed class ViewLinkAnimatorComponent : Entitas.IComponent
{
    public Animator Component;
}

[Game]
public sealed class ViewLinkBoxCollider2DComponent : Entitas.IComponent { }

[Game]
public sealed class ViewLinkMeshRendererComponent : Entitas.IComponent
{
    public MeshRenderer Component;
}

[Game]
public sealed class ViewLinkParticlesHolderComponent : Entitas.IComponent { }

/// <summary>
/// If the view's GameObject is destroyed, this field still holds the object, but Unity's == null
/// check reports it as null. Checks must go through Unity's equality operator.
/// </summary>
[Game]
public sealed class ViewLinkRigidbody2DComponent : Entitas.IComponent
{
    public Rigidbody2D Component;
}

[Game]
public sealed class ViewLinkSpriteRendererComponent : Entitas.IComponent
{
    public SpriteRenderer Component;
}
