/*
 * State-context component carrying an integer count of endless runs.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class NewEndlessRunDoneComponent : Entitas.IComponent
{
    public int EndlessRunsDone;
}
