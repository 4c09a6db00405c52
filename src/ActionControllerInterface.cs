/// <summary>
/// Contract for objects that list action names and handle an action with untyped data, returning a
/// bool.
/// </summary>
public interface ActionControllerInterface {
    string[] actions { get; }

    bool OnAction(string action, object data);
}
