/// <summary>
/// Loads a MidenoO7SceneEnum scene with optional data, returning a bool result.
/// </summary>
public interface MidenoO7SceneInterface
{
    bool LoadScene(MidenoO7SceneEnum midenoO7Scene, object data = null);
}
