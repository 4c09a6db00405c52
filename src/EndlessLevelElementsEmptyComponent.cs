/*
 * Flag whose addition triggers the stage choice, token randomizing and clean-up reactive systems.
 */
using Entitas;

[Game]
public sealed class EndlessLevelElementsEmptyComponent : IComponent
{
}
