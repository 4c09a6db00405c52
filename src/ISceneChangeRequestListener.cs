/// <summary>
/// Receives a scene name and whether this is the initial loading.
/// </summary>
public interface ISceneChangeRequestListener {
    void OnSceneChange(string sceneName, bool isInitialLoading);
}
