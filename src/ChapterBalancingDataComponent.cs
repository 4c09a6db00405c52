/*
 * Holds ChaptersBalancingData entries keyed by integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class ChapterBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, ChaptersBalancingData> Map;
}
