/*
 * Declares two State-context components: one pairs ChestData with its ChestType, the other holds a
 * list of GeneratedReward entries prepared for a chest.
 */
using Entitas.CodeGeneration.Attributes;
using System;
using System.Collections.Generic;
using Selrolor.MinisRun;

[State]
public sealed class BoughtChestComponent : Entitas.IComponent
{
    public ChestData Chest;
    public ChestType Type;
}

[State]
public sealed class BoughtChestPreparedComponent : Entitas.IComponent
{
    public List<GeneratedReward> PreparedChestRewards;
}
