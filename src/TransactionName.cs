/*
 * State-context component pairing a Name string with a ContentDescription string.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;

[State]
public sealed class TransactionName : Entitas.IComponent
{
    public string Name;
    public string ContentDescription;
}
