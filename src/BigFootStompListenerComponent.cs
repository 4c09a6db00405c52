/*
 * Holds the receivers BigFootStompEventSystem calls, passing only the entity, when the stomp flag
 * is set.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BigFootStompListenerComponent : IComponent {
    public List<IBigFootStompListener> value;
}
