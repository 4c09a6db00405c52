/*
 * Game component storing the stage id that was current before the latest change.
 */
using Entitas;

[Game]
public sealed class EndlessPrevStageComponent : IComponent
{
	public int StageId;
}
