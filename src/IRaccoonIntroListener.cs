/// <summary>
/// Parameterless callback through OnRaccoonIntro, carrying no step data.
/// </summary>
public interface IRaccoonIntroListener
{
    void OnRaccoonIntro();
}
