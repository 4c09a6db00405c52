/*
 * State-context component carrying a Url string on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class OpenUrlComponent : Entitas.IComponent
{
    public string Url;
}
