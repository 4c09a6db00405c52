/// <summary>
/// Dialog state lifecycle: enter with optional data, update, exit, and handle named actions.
/// </summary>
public interface MidenoDialogStateInterface
{
    bool OnAction(string action, object data = null);
    void OnEnter(object data = null);
    void OnUpdate();
    void OnExit();
}
