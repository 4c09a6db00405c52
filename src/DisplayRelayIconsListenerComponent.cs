/*
 * Holds the receivers DisplayRelayIconsEventSystem calls with the UI entity and its CharIds.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class DisplayRelayIconsListenerComponent : IComponent {
    public List<IDisplayRelayIconsListener> value;
}
