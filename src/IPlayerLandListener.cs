/// <summary>
/// Parameterless callback through OnPlayerLand, carrying no landing data.
/// </summary>
public interface IPlayerLandListener
{
    void OnPlayerLand();
}
