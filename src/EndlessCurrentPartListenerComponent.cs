/*
 * Holds the receivers EndlessCurrentPartEventSystem calls with the game entity and its PartIndex.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class EndlessCurrentPartListenerComponent : IComponent {
    public List<IEndlessCurrentPartListener> value;
}
