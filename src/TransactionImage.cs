/*
 * State-context component carrying an ImageName string on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;

[State]
public sealed class TransactionImage : Entitas.IComponent
{
    public string ImageName;
}
