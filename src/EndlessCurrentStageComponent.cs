/*
 * Game component with the current stage id, starting at 1 and replaced on each stage change.
 */
using Entitas;

[Game]
public sealed class EndlessCurrentStageComponent : IComponent
{
	public int StageId;
}
