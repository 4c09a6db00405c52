/// <summary>
/// Four animations with implicit values 0 to 3, in declaration order.
/// </summary>
public enum RaccoonAnimationType
{
    Waiting,
    PickingUpTheBag,
    Running,
    Jumping,
}
