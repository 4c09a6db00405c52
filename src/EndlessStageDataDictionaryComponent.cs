/*
 * Game component mapping level id strings to loaded EndlessStageData assets.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;

[Game]
public sealed class EndlessStageDataDictionaryComponent : IComponent
{
    public Dictionary<string, EndlessStageData> Map;
}
