/*
 * Holds the receivers AbilityDurationProgressEventSystem calls with the entity and its
 * CurrentDuration.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AbilityDurationProgressListenerComponent : IComponent {
    public List<IAbilityDurationProgressListener> value;
}
