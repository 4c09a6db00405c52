/*
 * State-context component carrying a SoundId string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PlayLoopSoundEffectComponent : Entitas.IComponent
{
    public string SoundId;    
}
