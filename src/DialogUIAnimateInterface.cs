/// <summary>
/// Has the same members as MidenoDialogControllerInterface but is a distinct type.
/// </summary>
public interface DialogUIAnimateInterface {
    void OnEnter();
    void OnExit();
}
