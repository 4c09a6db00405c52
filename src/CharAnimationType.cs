/// <summary>
/// Fourteen character animation kinds numbered 0 to 13, ending with Unknown at 13.
/// </summary>
public enum CharAnimationType {
    Idle = 0,
    Blinking = 1,
    Hesitate = 2,
    Eating = 3,
    Looking_around = 4,
    Scratching = 5,
    Slops = 6,
    Walking = 7,
    Waving = 8,
    RunAndDie = 9,
    JumpAndWin = 10,
    Running = 11,
    Upgrade = 12,
    Unknown = 13,
}
