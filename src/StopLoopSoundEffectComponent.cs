/*
 * State-context component carrying a SoundId string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class StopLoopSoundEffectComponent : Entitas.IComponent
{
    public string SoundId;    
}
