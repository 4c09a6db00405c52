/*
 * Game component holding a queue of integer part entries for the stage.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public sealed class EndlessStagePartsQueueComponent : IComponent
{
    public Queue<int> PartsQueue;
}
