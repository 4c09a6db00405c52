namespace Selrolor.MinisRun
{
	/// <summary>
	/// What giving up a level leads to: the fail screen, or straight back home.
	/// </summary>
	public enum AfterLoseAction
	{
		ShowFailScreen = 0,
		ReturnToHomeScreen = 1,
	}
}
