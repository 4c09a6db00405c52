/// <summary>
/// Entity contract storing one IRaccoonIntroListener in a RaccoonIntrosListenerComponent, with a
/// has-check plus add, replace and remove methods.
/// </summary>
public interface IRaccoonIntrosListenerEntity
{
    RaccoonIntrosListenerComponent raccoonIntrosListener { get; }
    bool hasRaccoonIntrosListener { get; }

    void AddRaccoonIntrosListener(IRaccoonIntroListener newListener);
    void ReplaceRaccoonIntrosListener(IRaccoonIntroListener newListener);
    void RemoveRaccoonIntrosListener();
}
