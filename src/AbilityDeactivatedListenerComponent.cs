/*
 * Holds the receivers AbilityDeactivatedEventSystem calls with the entity and its AbilityType.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AbilityDeactivatedListenerComponent : IComponent {
    public List<IAbilityDeactivatedListener> value;
}
