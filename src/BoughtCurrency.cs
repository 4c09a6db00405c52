/*
 * Declares two State-context components, each holding an integer Amount, one for soft and one for
 * hard currency.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtSoftCurrencyComponent : Entitas.IComponent
{
    public int Amount;
}
[State]
public sealed class BoughtHardCurrencyComponent : Entitas.IComponent
{
    public int Amount;
}
