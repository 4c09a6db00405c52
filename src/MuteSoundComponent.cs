/*
 * Declares three State-context components each with a bool Mute; the third also names its target
 * by a string SourceId.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class MuteSoundComponent : Entitas.IComponent
{
    public bool Mute;
}

[State]
public sealed class MuteMusicComponent : Entitas.IComponent
{
    public bool Mute;
}

[State]
public sealed class MuteSoundSourceComponent : Entitas.IComponent
{
    public bool Mute;
    public string SourceId;
}    
