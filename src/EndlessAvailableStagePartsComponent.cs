/*
 * Game-context component holding the list of EndlessStagePartData entries for stage parts.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;

[Game]
public sealed class EndlessAvailableStagePartsComponent : IComponent
{
    public List<EndlessStagePartData> Parts;
}
