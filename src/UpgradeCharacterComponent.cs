/*
 * State-context component carrying an integer CharacterId on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class UpgradeCharacterComponent : Entitas.IComponent
{
    public int CharacterId;
}
