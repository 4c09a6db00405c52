/*
 * Holds the receivers AbilityActivatedEventSystem calls with the entity and its AbilityType.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AbilityActivatedListenerComponent : IComponent {
    public List<IAbilityActivatedListener> value;
}
