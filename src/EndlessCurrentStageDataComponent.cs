/*
 * Game component holding the EndlessStageData asset picked for the current stage.
 */
using Entitas;
using Sirenix.OdinInspector;
using Selrolor.MinisRun;

[Game]
public sealed class EndlessCurrentStageDataComponent : IComponent
{
    public EndlessStageData Data;
}
