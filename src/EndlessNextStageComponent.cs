/*
 * Game component holding a stage id that is held back while stage -1 runs.
 */
using Entitas;

[Game]
public sealed class EndlessNextStageComponent : IComponent
{
	public int StageId;
}
