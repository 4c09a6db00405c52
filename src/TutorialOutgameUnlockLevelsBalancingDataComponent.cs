/*
 * Maps each TutorialOutgameLevel value to TutorialOutgameUnlockLevelData on a State-context
 * entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class TutorialOutgameUnlockLevelsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<TutorialOutgameLevel, TutorialOutgameUnlockLevelData> Map;
}
