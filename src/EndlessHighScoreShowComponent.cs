/*
 * Field-less game component, which Entitas exposes as a boolean flag.
 */
using Entitas;

[Game]
public sealed class EndlessHighScoreShowComponent : IComponent
{
}
