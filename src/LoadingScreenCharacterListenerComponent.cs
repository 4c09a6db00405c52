/*
 * Holds a list of ILoadingScreenCharacterListener receivers as this Entitas component's single
 * value.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LoadingScreenCharacterListenerComponent : IComponent {
    public List<ILoadingScreenCharacterListener> value;
}
