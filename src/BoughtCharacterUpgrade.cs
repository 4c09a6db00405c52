/*
 * Declares three State-context components, one keyed by an integer character id and two by an
 * integer companion id, so each can be attached to its own entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtCharacterUpgradeComponent : Entitas.IComponent
{
    public int CharacterId;
}

[State]
public sealed class BoughtUnlockCompanionComponent : Entitas.IComponent
{
    public int CompanionId;
}

[State]
public sealed class BoughtCompanionUpgradeComponent : Entitas.IComponent
{
    public int CompanionId;
}
