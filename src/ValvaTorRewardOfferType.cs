/// <summary>
/// Four reward offer kinds numbered 0 to 3, from Chest_Reward to Relay.
/// </summary>
public enum ValvaTorRewardOfferType {
    Chest_Reward = 0,
    Continue_Run = 1,
    New_Life = 2,
    Relay = 3,
}
