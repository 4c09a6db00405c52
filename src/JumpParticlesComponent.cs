/*
 * Game-context component holding two scale values, a Vector3 offset and a particle name string.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;using UnityEngine;

[Game]
public sealed class JumpParticlesComponent : IComponent
{
    /// <summary>
    /// Two scales are stored side by side; choosing between them is left to the reading code.
    /// </summary>
    public float normalScale;
    public float gaintScale;
    public Vector3 offset;
    public string particleName;
}
