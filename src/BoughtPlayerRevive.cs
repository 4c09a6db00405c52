/*
 * Declares three State-context components, two as field-less flags and one carrying a float Delay.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtPlayerRevive : Entitas.IComponent
{
}

[State]
public sealed class BoughtPlayerResurect : Entitas.IComponent
{
    public float Delay;
}

[State]
public sealed class BoughtPlayerRelay : Entitas.IComponent
{
}
