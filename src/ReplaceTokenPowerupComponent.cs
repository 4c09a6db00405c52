/*
 * Game-context component holding two token names plus a float Duration and Distance.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class ReplaceTokenPowerupComponent : IComponent
{
    public string normalTokenName;
    public string tastyTokenName;
    public float Duration;
    public float Distance;
}
