/*
 * State-context component carrying the integer id of a character.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CharacterSelectedComponent : Entitas.IComponent
{
    public int CharId;
}
