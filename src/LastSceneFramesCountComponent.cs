/*
 * State-context component carrying an integer frame count on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LastSceneFramesCountComponent : Entitas.IComponent
{
    public int FramesCount;
}
