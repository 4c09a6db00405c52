/*
 * State-context component holding a reference to another StateEntity in its transaction field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class ChestPurchaseLimitCheckComponent : IComponent
{
    public StateEntity transaction;
}
