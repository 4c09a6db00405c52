/*
 * State-context component carrying a float scale value on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class ChangeTimeScaleComponent : Entitas.IComponent
{
	public float scale;
}
