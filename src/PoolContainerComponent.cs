/*
 * Singleton Game component mapping string keys to stacks of GameObject instances.
 */
using System.Collections.Generic;
using Entitas;using Entitas.CodeGeneration.Attributes;using UnityEngine;

[Game][Unique]
public sealed class PoolContainerComponent : IComponent
{
    /// <summary>
    /// Stack gives last-in first-out reuse within each keyed pool.
    /// </summary>
    public Dictionary<string, Stack<GameObject>> Pools;
}
