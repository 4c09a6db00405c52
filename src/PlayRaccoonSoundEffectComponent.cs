/*
 * State-context component carrying a CharacterSoundType value on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PlayRaccoonSoundEffectComponent : Entitas.IComponent
{
    public CharacterSoundType CharacterSoundType;
}
