/*
 * State-context component that holds a single integer, RacesCount.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class UserStateRacesFromLastUpdateComponent : IComponent
{
    public int RacesCount;
}
