/*
 * Flag set from the tutorial setting at startup; while it is set, stage 0 is chosen first.
 */
using Entitas;

[Game]
public sealed class EndlessTutorialComponent : IComponent
{
}
