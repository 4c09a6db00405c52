/// <summary>
/// State-context component whose float TransitionDuration starts at 0 when an instance is
/// constructed.
/// </summary>
[State] public sealed class TransitionInformationComponent : Entitas.IComponent
{
    public float TransitionDuration = 0;
}
