/*
 * State-context component carrying a MusicId string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class StopMusicComponent : Entitas.IComponent
{
    public string MusicId;    
}
