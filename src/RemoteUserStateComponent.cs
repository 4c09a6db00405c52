/*
 * State-context Entitas component that pairs a UserStateData value with an integer response code.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class RemoteUserStateComponent : IComponent
{
    public UserStateData State;

    public int ResponseCode;
}
