/// <summary>
/// Parameterless callback through OnDataLoaded after save data has loaded.
/// </summary>
public interface ISaveDataLoadedListener {
    void OnDataLoaded();
}
