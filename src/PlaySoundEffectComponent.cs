/*
 * State-context component carrying a SoundId string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PlaySoundEffectComponent : Entitas.IComponent
{
    public string SoundId;    
}
