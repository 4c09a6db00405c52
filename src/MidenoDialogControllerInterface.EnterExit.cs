/// <summary>
/// Enter and exit hooks with no data, unlike MidenoDialogStateInterface.
/// </summary>
public partial interface MidenoDialogControllerInterface
{
	void OnEnter();
	void OnExit();

}
