/// <summary>
/// Four sound kinds numbered 0 to 3: ability start and end, shot and hit.
/// </summary>
public enum AgentSoundType {
    StartAbility = 0,
    EndAbility = 1,
    Shot = 2,
    Hit = 3,
}
