/*
 * State-context component pairing an integer CharId with a CharacterSoundType.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PlayCharacterSoundEffectComponent : Entitas.IComponent
{
    public int CharId;
    public CharacterSoundType CharacterSoundType;
}
