/*
 * State-context component carrying a productId string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CharacterToBuyComponent : Entitas.IComponent
{
    public string productId;
}
