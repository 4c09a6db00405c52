/*
 * Game component listing completed part integers; WorldEndlessTakeNewStageSystem compares its
 * count with the stage length and clears it.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public sealed class EndlessCompletedPartsInStageComponent : IComponent
{
    public List<int> Parts;
}
