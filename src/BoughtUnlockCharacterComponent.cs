/*
 * State-context component carrying an integer character id as CharId.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtUnlockCharacterComponent : Entitas.IComponent
{
    public int CharId;
}
