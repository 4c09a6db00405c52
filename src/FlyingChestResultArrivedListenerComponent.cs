/*
 * Holds the receivers FlyingChestResultArrivedEventSystem calls with the UI entity when its flag
 * is set.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class FlyingChestResultArrivedListenerComponent : IComponent {
    public List<IFlyingChestResultArrivedListener> value;
}
